/*
 * Supplies the per-node combining functions for a fold that gathers NameResolutionResult sequences
 * over a syntax tree. Each function receives the current NodePath and the already folded results
 * of a node's children. Every Invoke builds its return only from the Result of its folded
 * arguments and, in two classes, a stored sequence: it either passes one of them through unchanged
 * or joins several with SeqModule.Append in argument order. Operators, sort directions, positions,
 * identifiers and flags that arrive beside the folded children never change what is returned. Most
 * classes expose one shared Instance, while CalcFormulaFolder and EmptyPageResult carry a sequence
 * given at construction.
 */
using Folder = Vallavan.Folder;
using Syntax = Vallavan.Syntax;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace IxdaRio.Reporting
{
  using Semantics = Vallavan.Semantics;
  public static partial class NameResolutionReport
  {
    /// <summary>
    /// Combines the folded results at a node that carries a Property together with a block of
    /// source positions. Deriving from the three-argument OptimizedClosures.FSharpFunc lets F#
    /// callers pass the path, the folded property and the positions in one Invoke call instead of
    /// chaining curried applications.
    /// </summary>
    [Serializable]
    internal sealed class PropertyFoldResult : OptimizedClosures.FSharpFunc<Semantics.SemanticAnalysis.NodePath, Folder.Folded<Syntax.Property, IEnumerable<NameResolutionResult>>, ImmutableArray<Syntax.Position>, IEnumerable<NameResolutionResult>>
    {
      /// <summary>
      /// The class holds no fields, so one shared instance can be handed to every fold that needs
      /// this step instead of allocating a new function value each time.
      /// </summary>
      internal static readonly NameResolutionReport.PropertyFoldResult Instance = new NameResolutionReport.PropertyFoldResult();

      /// <summary>
      /// The constructor is internal, so outside code reaches the function through Instance;
      /// DebuggerNonUserCode makes the debugger step over this empty body.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal PropertyFoldResult()
      {
      }

      /// <summary>
      /// The returned sequence is exactly the property's folded Result. The path and the positions
      /// array take no part in it, so a change in positions never alters the gathered names.
      /// </summary>
      public override IEnumerable<NameResolutionResult> Invoke(Semantics.SemanticAnalysis.NodePath ctx, Folder.Folded<Syntax.Property, IEnumerable<NameResolutionResult>> pacc, ImmutableArray<Syntax.Position> p)
      {
        return pacc.Result;
      }
    }

    /// <summary>
    /// Joins one table relation's results with those already folded for the rest of a relation
    /// list, acting as the head-and-tail step of a list fold.
    /// </summary>
    [Serializable]
    internal sealed class TableRelationAppender : OptimizedClosures.FSharpFunc<Semantics.SemanticAnalysis.NodePath, Folder.Folded<Syntax.TableRelation, IEnumerable<NameResolutionResult>>, Folder.Folded<FSharpList<Syntax.TableRelation>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly NameResolutionReport.TableRelationAppender Instance = new NameResolutionReport.TableRelationAppender();

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal TableRelationAppender()
      {
      }

      public override IEnumerable<NameResolutionResult> Invoke(Semantics.SemanticAnalysis.NodePath ctx, Folder.Folded<Syntax.TableRelation, IEnumerable<NameResolutionResult>> tracc, Folder.Folded<FSharpList<Syntax.TableRelation>, IEnumerable<NameResolutionResult>> trsacc)
      {
        // Seq.append is lazy and keeps order. If tracc yields [r1] and trsacc yields [r2, r3],
        // enumeration gives r1, r2, r3, and neither input is walked until the result is. Swapping
        // the arguments would reverse the reported order of relations.
        return global::Microsoft.FSharp.Collections.SeqModule.Append<NameResolutionResult>(tracc.Result, trsacc.Result);
      }
    }

    /// <summary>
    /// Gathers three folded parts of a condition: a condition list, a qualified table-field name
    /// and a second condition list.
    /// </summary>
    [Serializable]
    internal sealed class ConditionListFolder : OptimizedClosures.FSharpFunc<Semantics.SemanticAnalysis.NodePath, Folder.Folded<FSharpList<Syntax.Condition>, IEnumerable<NameResolutionResult>>, Folder.Folded<Syntax.QualifiedName, IEnumerable<NameResolutionResult>>, Folder.Folded<FSharpList<Syntax.Condition>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly NameResolutionReport.ConditionListFolder Instance = new NameResolutionReport.ConditionListFolder();

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ConditionListFolder()
      {
      }

      public override IEnumerable<NameResolutionResult> Invoke(Semantics.SemanticAnalysis.NodePath ctx, Folder.Folded<FSharpList<Syntax.Condition>, IEnumerable<NameResolutionResult>> cacc, Folder.Folded<Syntax.QualifiedName, IEnumerable<NameResolutionResult>> tablefieldacc, Folder.Folded<FSharpList<Syntax.Condition>, IEnumerable<NameResolutionResult>> facc)
      {
        // The inner Append is built first, so the order is cacc, then tablefieldacc, then facc.
        // With one result in each part, say c, t and f, enumeration yields c, t, f.
        return global::Microsoft.FSharp.Collections.SeqModule.Append<NameResolutionResult>(global::Microsoft.FSharp.Collections.SeqModule.Append<NameResolutionResult>(cacc.Result, tablefieldacc.Result), facc.Result);
      }
    }

    /// <summary>
    /// Head-and-tail step for a list of conditions: the head condition's results come before the
    /// tail list's.
    /// </summary>
    [Serializable]
    internal sealed class ConditionFolder : OptimizedClosures.FSharpFunc<Semantics.SemanticAnalysis.NodePath, Folder.Folded<Syntax.Condition, IEnumerable<NameResolutionResult>>, Folder.Folded<FSharpList<Syntax.Condition>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly NameResolutionReport.ConditionFolder Instance = new NameResolutionReport.ConditionFolder();

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ConditionFolder()
      {
      }

      /// <summary>
      /// Only the two Result sequences feed the answer, in head-then-tail order. Nothing is
      /// filtered or de-duplicated, so a name resolved in both parts appears twice.
      /// </summary>
      public override IEnumerable<NameResolutionResult> Invoke(Semantics.SemanticAnalysis.NodePath ctx, Folder.Folded<Syntax.Condition, IEnumerable<NameResolutionResult>> cacc, Folder.Folded<FSharpList<Syntax.Condition>, IEnumerable<NameResolutionResult>> csacc)
      {
        return global::Microsoft.FSharp.Collections.SeqModule.Append<NameResolutionResult>(cacc.Result, csacc.Result);
      }
    }

    /// <summary>
    /// Combines a condition's field identifier with the folded value expression that goes with it.
    /// </summary>
    [Serializable]
    internal sealed class ConditionExpressionFolder : OptimizedClosures.FSharpFunc<Semantics.SemanticAnalysis.NodePath, Folder.Folded<Syntax.Identifier, IEnumerable<NameResolutionResult>>, Folder.Folded<Syntax.ConditionExpression, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly NameResolutionReport.ConditionExpressionFolder Instance = new NameResolutionReport.ConditionExpressionFolder();

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ConditionExpressionFolder()
      {
      }

      public override IEnumerable<NameResolutionResult> Invoke(Semantics.SemanticAnalysis.NodePath ctx, Folder.Folded<Syntax.Identifier, IEnumerable<NameResolutionResult>> facc, Folder.Folded<Syntax.ConditionExpression, IEnumerable<NameResolutionResult>> vacc)
      {
        // Field results are enumerated before value results; with facc yielding [f] and vacc
        // yielding [v1, v2], the output is f, v1, v2.
        return global::Microsoft.FSharp.Collections.SeqModule.Append<NameResolutionResult>(facc.Result, vacc.Result);
      }
    }

    /// <summary>
    /// Passes a wrapped expression's results upward unchanged, for nodes whose only folded child is
    /// one Expression.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionResult : OptimizedClosures.FSharpFunc<Semantics.SemanticAnalysis.NodePath, Folder.Folded<Syntax.Expression, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly NameResolutionReport.ExpressionResult Instance = new NameResolutionReport.ExpressionResult();

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ExpressionResult()
      {
      }

      public override IEnumerable<NameResolutionResult> Invoke(Semantics.SemanticAnalysis.NodePath ctx, Folder.Folded<Syntax.Expression, IEnumerable<NameResolutionResult>> eacc)
      {
        return eacc.Result;
      }
    }

    /// <summary>
    /// Lifts a filter expression's folded results to the enclosing node without adding or removing
    /// anything.
    /// </summary>
    [Serializable]
    internal sealed class FilterExpressionResultSelector : OptimizedClosures.FSharpFunc<Semantics.SemanticAnalysis.NodePath, Folder.Folded<Syntax.FilterExpression, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly NameResolutionReport.FilterExpressionResultSelector Instance = new NameResolutionReport.FilterExpressionResultSelector();

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal FilterExpressionResultSelector()
      {
      }

      public override IEnumerable<NameResolutionResult> Invoke(Semantics.SemanticAnalysis.NodePath ctx, Folder.Folded<Syntax.FilterExpression, IEnumerable<NameResolutionResult>> feacc)
      {
        return feacc.Result;
      }
    }

    /// <summary>
    /// Returns the expression's Result as is; its behaviour matches ExpressionResult, but it is
    /// kept as a distinct class with its own shared instance.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionLeafResult : OptimizedClosures.FSharpFunc<Semantics.SemanticAnalysis.NodePath, Folder.Folded<Syntax.Expression, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly NameResolutionReport.ExpressionLeafResult Instance = new NameResolutionReport.ExpressionLeafResult();

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ExpressionLeafResult()
      {
      }

      public override IEnumerable<NameResolutionResult> Invoke(Semantics.SemanticAnalysis.NodePath _ctx, Folder.Folded<Syntax.Expression, IEnumerable<NameResolutionResult>> eacc)
      {
        return eacc.Result;
      }
    }

    /// <summary>
    /// For a node holding an operator string and one operand, only the operand's results are
    /// returned. The operator text plays no part in the output.
    /// </summary>
    [Serializable]
    internal sealed class OperatorOperandResult : OptimizedClosures.FSharpFunc<Semantics.SemanticAnalysis.NodePath, string, Folder.Folded<Syntax.Expression, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly NameResolutionReport.OperatorOperandResult Instance = new NameResolutionReport.OperatorOperandResult();

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal OperatorOperandResult()
      {
      }

      public override IEnumerable<NameResolutionResult> Invoke(Semantics.SemanticAnalysis.NodePath _ctx, string _op, Folder.Folded<Syntax.Expression, IEnumerable<NameResolutionResult>> eacc)
      {
        return eacc.Result;
      }
    }

    /// <summary>
    /// Behaves the same as ExpressionResult and ExpressionLeafResult: the single folded
    /// expression's Result is the whole answer.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionOnlyFolder : OptimizedClosures.FSharpFunc<Semantics.SemanticAnalysis.NodePath, Folder.Folded<Syntax.Expression, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly NameResolutionReport.ExpressionOnlyFolder Instance = new NameResolutionReport.ExpressionOnlyFolder();

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ExpressionOnlyFolder()
      {
      }

      public override IEnumerable<NameResolutionResult> Invoke(Semantics.SemanticAnalysis.NodePath _ctx, Folder.Folded<Syntax.Expression, IEnumerable<NameResolutionResult>> eacc)
      {
        return eacc.Result;
      }
    }

    /// <summary>
    /// Combines both operands of a binary expression. The operator string between them does not
    /// affect the result.
    /// </summary>
    [Serializable]
    internal sealed class BinaryExpressionAppender : OptimizedClosures.FSharpFunc<Semantics.SemanticAnalysis.NodePath, Folder.Folded<Syntax.Expression, IEnumerable<NameResolutionResult>>, string, Folder.Folded<Syntax.Expression, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly NameResolutionReport.BinaryExpressionAppender Instance = new NameResolutionReport.BinaryExpressionAppender();

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal BinaryExpressionAppender()
      {
      }

      public override IEnumerable<NameResolutionResult> Invoke(Semantics.SemanticAnalysis.NodePath _ctx, Folder.Folded<Syntax.Expression, IEnumerable<NameResolutionResult>> fe1acc, string _op, Folder.Folded<Syntax.Expression, IEnumerable<NameResolutionResult>> fe2acc)
      {
        // For example, if the left operand folded to [x] and the right to [y, z], the result
        // enumerates x, y, z, with the left operand first.
        return global::Microsoft.FSharp.Collections.SeqModule.Append<NameResolutionResult>(fe1acc.Result, fe2acc.Result);
      }
    }

    /// <summary>
    /// Filter-expression counterpart of BinaryExpressionAppender, with the same left-then-right
    /// ordering and the operator string left out of the result.
    /// </summary>
    [Serializable]
    internal sealed class BinaryFilterExpressionAppender : OptimizedClosures.FSharpFunc<Semantics.SemanticAnalysis.NodePath, Folder.Folded<Syntax.FilterExpression, IEnumerable<NameResolutionResult>>, string, Folder.Folded<Syntax.FilterExpression, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly NameResolutionReport.BinaryFilterExpressionAppender Instance = new NameResolutionReport.BinaryFilterExpressionAppender();

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal BinaryFilterExpressionAppender()
      {
      }

      public override IEnumerable<NameResolutionResult> Invoke(Semantics.SemanticAnalysis.NodePath _ctx, Folder.Folded<Syntax.FilterExpression, IEnumerable<NameResolutionResult>> fe1acc, string _op, Folder.Folded<Syntax.FilterExpression, IEnumerable<NameResolutionResult>> fe2acc)
      {
        return global::Microsoft.FSharp.Collections.SeqModule.Append<NameResolutionResult>(fe1acc.Result, fe2acc.Result);
      }
    }

    /// <summary>
    /// Folds a field filter: the field identifier's results are returned, and the optional extra
    /// part, whether Some or None, is not inspected.
    /// </summary>
    [Serializable]
    internal sealed class FieldFilterFolder : OptimizedClosures.FSharpFunc<Semantics.SemanticAnalysis.NodePath, Folder.Folded<Syntax.Identifier, IEnumerable<NameResolutionResult>>, FSharpOption<Syntax.FieldFilterExpressionExtra>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly NameResolutionReport.FieldFilterFolder Instance = new NameResolutionReport.FieldFilterFolder();

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal FieldFilterFolder()
      {
      }

      public override IEnumerable<NameResolutionResult> Invoke(Semantics.SemanticAnalysis.NodePath ctx, Folder.Folded<Syntax.Identifier, IEnumerable<NameResolutionResult>> fieldacc, FSharpOption<Syntax.FieldFilterExpressionExtra> extraOpt)
      {
        return fieldacc.Result;
      }
    }

    /// <summary>
    /// Joins the results of two identifiers folded at the same node, with diacc's results
    /// enumerated before fieldacc's.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierPairAppender : OptimizedClosures.FSharpFunc<Semantics.SemanticAnalysis.NodePath, Folder.Folded<Syntax.Identifier, IEnumerable<NameResolutionResult>>, Folder.Folded<Syntax.Identifier, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly NameResolutionReport.IdentifierPairAppender Instance = new NameResolutionReport.IdentifierPairAppender();

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal IdentifierPairAppender()
      {
      }

      public override IEnumerable<NameResolutionResult> Invoke(Semantics.SemanticAnalysis.NodePath ctx, Folder.Folded<Syntax.Identifier, IEnumerable<NameResolutionResult>> diacc, Folder.Folded<Syntax.Identifier, IEnumerable<NameResolutionResult>> fieldacc)
      {
        return global::Microsoft.FSharp.Collections.SeqModule.Append<NameResolutionResult>(diacc.Result, fieldacc.Result);
      }
    }

    /// <summary>
    /// Function for a calculated formula. Unlike the shared singletons, it carries a starting
    /// sequence, so a new object is needed for each distinct starting value.
    /// </summary>
    [Serializable]
    internal sealed class CalcFormulaFolder : OptimizedClosures.FSharpFunc<Semantics.SemanticAnalysis.NodePath, Syntax.CalcMethod, bool, Folder.Folded<Syntax.QualifiedName, IEnumerable<NameResolutionResult>>, Folder.Folded<FSharpList<Syntax.Condition>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      /// <summary>
      /// Results placed ahead of everything this formula's fold contributes. It is assigned once in
      /// the constructor and read on every Invoke.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerable<NameResolutionResult> initial;

      /// <summary>
      /// Stores initial as given; nothing is enumerated at construction time.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal CalcFormulaFolder(IEnumerable<NameResolutionResult> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<NameResolutionResult> Invoke(Semantics.SemanticAnalysis.NodePath ctx, Syntax.CalcMethod cm, bool neg, Folder.Folded<Syntax.QualifiedName, IEnumerable<NameResolutionResult>> destinationacc, Folder.Folded<FSharpList<Syntax.Condition>, IEnumerable<NameResolutionResult>> conditionsacc)
      {
        // The order is initial, then destination, then conditions. With initial [i], destination
        // [d] and conditions [c1, c2], the result yields i, d, c1, c2. The calc method and the
        // negation flag do not change it.
        return global::Microsoft.FSharp.Collections.SeqModule.Append<NameResolutionResult>(global::Microsoft.FSharp.Collections.SeqModule.Append<NameResolutionResult>(initial, destinationacc.Result), conditionsacc.Result);
      }
    }

    /// <summary>
    /// Head-and-tail step for a list of order-by expressions, with the head's results first.
    /// </summary>
    [Serializable]
    internal sealed class OrderByAppender : OptimizedClosures.FSharpFunc<Semantics.SemanticAnalysis.NodePath, Folder.Folded<Syntax.OrderByExpression, IEnumerable<NameResolutionResult>>, Folder.Folded<FSharpList<Syntax.OrderByExpression>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly NameResolutionReport.OrderByAppender Instance = new NameResolutionReport.OrderByAppender();

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal OrderByAppender()
      {
      }

      public override IEnumerable<NameResolutionResult> Invoke(Semantics.SemanticAnalysis.NodePath ctx, Folder.Folded<Syntax.OrderByExpression, IEnumerable<NameResolutionResult>> cacc, Folder.Folded<FSharpList<Syntax.OrderByExpression>, IEnumerable<NameResolutionResult>> csacc)
      {
        return global::Microsoft.FSharp.Collections.SeqModule.Append<NameResolutionResult>(cacc.Result, csacc.Result);
      }
    }

    /// <summary>
    /// For a sort clause, returns only the folded results of its field list. The sort direction
    /// value is not consulted.
    /// </summary>
    [Serializable]
    internal sealed class SortDirectionFolder : OptimizedClosures.FSharpFunc<Semantics.SemanticAnalysis.NodePath, Syntax.SortDirection, Folder.Folded<FSharpList<Syntax.Identifier>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly NameResolutionReport.SortDirectionFolder Instance = new NameResolutionReport.SortDirectionFolder();

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal SortDirectionFolder()
      {
      }

      public override IEnumerable<NameResolutionResult> Invoke(Semantics.SemanticAnalysis.NodePath ctx, Syntax.SortDirection sd, Folder.Folded<FSharpList<Syntax.Identifier>, IEnumerable<NameResolutionResult>> fieldsacc)
      {
        return fieldsacc.Result;
      }
    }

    /// <summary>
    /// Combines a sorted field list with its condition list, fields first. The optional sort
    /// direction takes no part in the result.
    /// </summary>
    [Serializable]
    internal sealed class SortedFieldFolder : OptimizedClosures.FSharpFunc<Semantics.SemanticAnalysis.NodePath, Folder.Folded<FSharpList<Syntax.Identifier>, IEnumerable<NameResolutionResult>>, FSharpOption<Syntax.SortDirection>, Folder.Folded<FSharpList<Syntax.Condition>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly NameResolutionReport.SortedFieldFolder Instance = new NameResolutionReport.SortedFieldFolder();

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal SortedFieldFolder()
      {
      }

      public override IEnumerable<NameResolutionResult> Invoke(Semantics.SemanticAnalysis.NodePath ctx, Folder.Folded<FSharpList<Syntax.Identifier>, IEnumerable<NameResolutionResult>> fieldsacc, FSharpOption<Syntax.SortDirection> sd, Folder.Folded<FSharpList<Syntax.Condition>, IEnumerable<NameResolutionResult>> conditionsacc)
      {
        return global::Microsoft.FSharp.Collections.SeqModule.Append<NameResolutionResult>(fieldsacc.Result, conditionsacc.Result);
      }
    }

    /// <summary>
    /// Single-argument function that returns a fixed sequence for whatever path it is given. It
    /// derives from plain FSharpFunc rather than an OptimizedClosures base because it takes only
    /// one argument.
    /// </summary>
    [Serializable]
    internal sealed class EmptyPageResult : FSharpFunc<Semantics.SemanticAnalysis.NodePath, IEnumerable<NameResolutionResult>>
    {
      /// <summary>
      /// The sequence handed back from every Invoke, set once at construction.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerable<NameResolutionResult> initial;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal EmptyPageResult(IEnumerable<NameResolutionResult> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<NameResolutionResult> Invoke(Semantics.SemanticAnalysis.NodePath ctx)
      {
        // Returns the stored sequence itself for every path, with no copy or enumeration made
        // here.
        return initial;
      }
    }

    /// <summary>
    /// Joins the folded results of two page controls, with the first control's results before the
    /// second's.
    /// </summary>
    [Serializable]
    internal sealed class PageControlAppender : OptimizedClosures.FSharpFunc<Semantics.SemanticAnalysis.NodePath, Folder.Folded<Syntax.PageControl, IEnumerable<NameResolutionResult>>, Folder.Folded<Syntax.PageControl, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly NameResolutionReport.PageControlAppender Instance = new NameResolutionReport.PageControlAppender();

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal PageControlAppender()
      {
      }

      public override IEnumerable<NameResolutionResult> Invoke(Semantics.SemanticAnalysis.NodePath ctx, Folder.Folded<Syntax.PageControl, IEnumerable<NameResolutionResult>> pc1acc, Folder.Folded<Syntax.PageControl, IEnumerable<NameResolutionResult>> pc2acc)
      {
        return global::Microsoft.FSharp.Collections.SeqModule.Append<NameResolutionResult>(pc1acc.Result, pc2acc.Result);
      }
    }

    /// <summary>
    /// Lifts a concrete page control's results through a node that also holds positions; the
    /// positions do not affect the output.
    /// </summary>
    [Serializable]
    internal sealed class ConcretePageControlFolder : OptimizedClosures.FSharpFunc<Semantics.SemanticAnalysis.NodePath, Folder.Folded<Syntax.ConcretePageControl, IEnumerable<NameResolutionResult>>, ImmutableArray<Syntax.Position>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly NameResolutionReport.ConcretePageControlFolder Instance = new NameResolutionReport.ConcretePageControlFolder();

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ConcretePageControlFolder()
      {
      }

      public override IEnumerable<NameResolutionResult> Invoke(Semantics.SemanticAnalysis.NodePath ctx, Folder.Folded<Syntax.ConcretePageControl, IEnumerable<NameResolutionResult>> cpcacc, ImmutableArray<Syntax.Position> p)
      {
        return cpcacc.Result;
      }
    }

    /// <summary>
    /// Same shape and behaviour as ConcretePageControlFolder, applied to a folded PageControl
    /// instead of a ConcretePageControl.
    /// </summary>
    [Serializable]
    internal sealed class PageControlPositionFolder : OptimizedClosures.FSharpFunc<Semantics.SemanticAnalysis.NodePath, Folder.Folded<Syntax.PageControl, IEnumerable<NameResolutionResult>>, ImmutableArray<Syntax.Position>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly NameResolutionReport.PageControlPositionFolder Instance = new NameResolutionReport.PageControlPositionFolder();

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal PageControlPositionFolder()
      {
      }

      public override IEnumerable<NameResolutionResult> Invoke(Semantics.SemanticAnalysis.NodePath ctx, Folder.Folded<Syntax.PageControl, IEnumerable<NameResolutionResult>> pcacc, ImmutableArray<Syntax.Position> p)
      {
        return pcacc.Result;
      }
    }

    /// <summary>
    /// Folds a page control entry made of an identifier and a property, returning only the
    /// property's results. The identifier itself adds nothing to the sequence.
    /// </summary>
    [Serializable]
    internal sealed class PageControlPropertyFolder : OptimizedClosures.FSharpFunc<Semantics.SemanticAnalysis.NodePath, Syntax.Identifier, Folder.Folded<Syntax.Property, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly NameResolutionReport.PageControlPropertyFolder Instance = new NameResolutionReport.PageControlPropertyFolder();

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal PageControlPropertyFolder()
      {
      }

      public override IEnumerable<NameResolutionResult> Invoke(Semantics.SemanticAnalysis.NodePath ctx, Syntax.Identifier lid, Folder.Folded<Syntax.Property, IEnumerable<NameResolutionResult>> pacc)
      {
        return pacc.Result;
      }
    }

    /// <summary>
    /// Five-argument step for an identifier with an expression, a property and a position. The
    /// result is the expression's results followed by the property's.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionPropertyAppender : OptimizedClosures.FSharpFunc<Semantics.SemanticAnalysis.NodePath, Syntax.Identifier, Folder.Folded<Syntax.Expression, IEnumerable<NameResolutionResult>>, Folder.Folded<Syntax.Property, IEnumerable<NameResolutionResult>>, Syntax.Position, IEnumerable<NameResolutionResult>>
    {
      internal static readonly NameResolutionReport.ExpressionPropertyAppender Instance = new NameResolutionReport.ExpressionPropertyAppender();

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ExpressionPropertyAppender()
      {
      }

      public override IEnumerable<NameResolutionResult> Invoke(Semantics.SemanticAnalysis.NodePath ctx, Syntax.Identifier fid, Folder.Folded<Syntax.Expression, IEnumerable<NameResolutionResult>> eacc, Folder.Folded<Syntax.Property, IEnumerable<NameResolutionResult>> pacc, Syntax.Position epos)
      {
        // For example, if eacc yields [e] and pacc yields [p1, p2], the result is e, p1, p2.
        // Neither fid nor epos takes part.
        return global::Microsoft.FSharp.Collections.SeqModule.Append<NameResolutionResult>(eacc.Result, pacc.Result);
      }
    }

    [Serializable]
    internal sealed partial class PageControlNameFolder : OptimizedClosures.FSharpFunc<Semantics.SemanticAnalysis.NodePath, Syntax.Identifier, Syntax.Identifier, Folder.Folded<Syntax.Property, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal PageControlNameFolder()
      {
      }

      /// <summary>
      /// Returns the property's results only. The page control's two identifiers, pid and typ, are
      /// not added to the gathered sequence.
      /// </summary>
      public override IEnumerable<NameResolutionResult> Invoke(Semantics.SemanticAnalysis.NodePath ctx, Syntax.Identifier pid, Syntax.Identifier typ, Folder.Folded<Syntax.Property, IEnumerable<NameResolutionResult>> pacc)
      {
        return pacc.Result;
      }
    }
  }
}
