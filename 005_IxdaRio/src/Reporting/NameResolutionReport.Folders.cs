/*
 * Folding functions that collect name-resolution results while a syntax tree is folded. Each
 * Invoke gets the node's path, the results already folded for its children (Folded.Result) and the
 * node's plain parts. It returns the child results concatenated in parameter order. Plain parts
 * such as identifiers, operators, scopes, object references and position arrays add nothing. Leaf
 * and empty-list cases are classes that hold a starting sequence and return it unchanged. Where a
 * node has more parts than the closure base type takes, the rest come through nested closures
 * built with FromConverter, and concatenation happens only once the last part is supplied.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;
using NodePath = Vallavan.Semantics.SemanticAnalysis.NodePath;

namespace IxdaRio.Reporting
{
  public static partial class NameResolutionReport
  {
    /// <summary>
    /// Results of an optional child: none when the child is absent.
    /// </summary>
    private static IEnumerable<NameResolutionResult> Opt<s>(FSharpOption<Folded<s, IEnumerable<NameResolutionResult>>> acc) =>
      acc == null ? Enumerable.Empty<NameResolutionResult>() : acc.Value.Result;

    // Folders below pass on what the children of a node resolved, in source order; a folder made
    // with a starting sequence puts that sequence first. Names are resolved only by the identifier
    // and call folders that ResolveObjectNames puts into the expression group.
    internal sealed partial class StatementBlockFolder
    {
      /// <summary>
      /// One shared instance serves every node, which works because the folder holds no per-node
      /// state.
      /// </summary>
      internal static readonly StatementBlockFolder Instance = new StatementBlockFolder();
    }

    /// <summary>
    /// Result for a node with no folded children: the starting sequence itself. The path is
    /// ignored, and the same instance is returned for every node, with nothing copied per node.
    /// </summary>
    internal sealed class EmptyNodeResult : FSharpFunc<NodePath, IEnumerable<NameResolutionResult>>
    {
      /// <summary>
      /// Captured once at construction. Every leaf that returns it shares it, so it is enumerated
      /// once per such leaf whenever the final result is enumerated.
      /// </summary>
      internal readonly IEnumerable<NameResolutionResult> initial;

      internal EmptyNodeResult(IEnumerable<NameResolutionResult> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx) =>
        initial;
    }

    /// <summary>
    /// A node holding one statement passes that statement's results through unchanged. The position
    /// array is ignored.
    /// </summary>
    internal sealed class StatementPositionFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<Statement, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly StatementPositionFolder Instance = new StatementPositionFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<Statement, IEnumerable<NameResolutionResult>> a1, ImmutableArray<Position> a2) =>
        a1.Result;
    }

    /// <summary>
    /// Results of the left expression, then of the right expression; the operator adds nothing.
    /// With [r1] on the left and [r2, r3] on the right, the result enumerates r1, r2, r3.
    /// </summary>
    internal sealed class AssignmentFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<NameResolutionResult>>, AssignOperator, Folded<Expression, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly AssignmentFolder Instance = new AssignmentFolder();

      /// <summary>
      /// Concat is deferred, so neither side is enumerated here. Both sides are walked only when
      /// the final result of the whole fold is enumerated.
      /// </summary>
      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<Expression, IEnumerable<NameResolutionResult>> a1, AssignOperator a2, Folded<Expression, IEnumerable<NameResolutionResult>> a3, ImmutableArray<Position> a4) =>
        a1.Result.Concat(a3.Result);
    }

    /// <summary>
    /// Wrapper around a single expression: its results pass through as they are.
    /// </summary>
    internal sealed class ExpressionFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly ExpressionFolder Instance = new ExpressionFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<Expression, IEnumerable<NameResolutionResult>> a1) =>
        a1.Result;
    }

    /// <summary>
    /// Results of the expression first, then of the first statement, then of the second. A child
    /// that resolved nothing contributes an empty sequence and does not shift the others.
    /// </summary>
    internal sealed class ExpressionThenStatementsMerger : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<NameResolutionResult>>, Folded<Statement, IEnumerable<NameResolutionResult>>, Folded<Statement, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly ExpressionThenStatementsMerger Instance = new ExpressionThenStatementsMerger();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<Expression, IEnumerable<NameResolutionResult>> a1, Folded<Statement, IEnumerable<NameResolutionResult>> a2, Folded<Statement, IEnumerable<NameResolutionResult>> a3, ImmutableArray<Position> a4) =>
        a1.Result.Concat(a2.Result).Concat(a3.Result);
    }

    /// <summary>
    /// Results of the expression, then of the statement. Positions are ignored.
    /// </summary>
    internal sealed class ExpressionPositionFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<NameResolutionResult>>, Folded<Statement, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly ExpressionPositionFolder Instance = new ExpressionPositionFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<Expression, IEnumerable<NameResolutionResult>> a1, Folded<Statement, IEnumerable<NameResolutionResult>> a2, ImmutableArray<Position> a3) =>
        a1.Result.Concat(a2.Result);
    }

    /// <summary>
    /// Results of the expression, then of the Case child, then of the CaseElse child, so every
    /// case's results come before the else branch's.
    /// </summary>
    internal sealed class SelectCaseFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<NameResolutionResult>>, Folded<Case, IEnumerable<NameResolutionResult>>, Folded<CaseElse, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly SelectCaseFolder Instance = new SelectCaseFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<Expression, IEnumerable<NameResolutionResult>> a1, Folded<Case, IEnumerable<NameResolutionResult>> a2, Folded<CaseElse, IEnumerable<NameResolutionResult>> a3, ImmutableArray<Position> a4) =>
        a1.Result.Concat(a2.Result).Concat(a3.Result);
    }

    /// <summary>
    /// Joins two folded Case nodes, first before second. If cases c1, c2 and c3 are nested as (c1,
    /// (c2, c3)), the result is c1's, then c2's, then c3's, so source order is kept.
    /// </summary>
    internal sealed class CaseListFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<Case, IEnumerable<NameResolutionResult>>, Folded<Case, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly CaseListFolder Instance = new CaseListFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<Case, IEnumerable<NameResolutionResult>> a1, Folded<Case, IEnumerable<NameResolutionResult>> a2, ImmutableArray<Position> a3) =>
        a1.Result.Concat(a2.Result);
    }

    /// <summary>
    /// Expression leaf: returns the starting sequence whatever the expression or path is, so such a
    /// leaf contributes exactly that sequence.
    /// </summary>
    internal sealed class EmptyExpressionResult : FSharpFunc<NodePath, IEnumerable<NameResolutionResult>>
    {
      internal readonly IEnumerable<NameResolutionResult> initial;

      internal EmptyExpressionResult(IEnumerable<NameResolutionResult> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx) =>
        initial;
    }

    /// <summary>
    /// Results of the expression, then of the statement, matching the parameter order.
    /// </summary>
    internal sealed class DoStatementFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<NameResolutionResult>>, Folded<Statement, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly DoStatementFolder Instance = new DoStatementFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<Expression, IEnumerable<NameResolutionResult>> a1, Folded<Statement, IEnumerable<NameResolutionResult>> a2, ImmutableArray<Position> a3) =>
        a1.Result.Concat(a2.Result);
    }

    /// <summary>
    /// Statement leaf with no folded children: returns the starting sequence for every node.
    /// </summary>
    internal sealed class EmptyStatementResult : FSharpFunc<NodePath, IEnumerable<NameResolutionResult>>
    {
      internal readonly IEnumerable<NameResolutionResult> initial;

      internal EmptyStatementResult(IEnumerable<NameResolutionResult> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx) =>
        initial;
    }

    /// <summary>
    /// Passes one statement's results through. The position array is ignored.
    /// </summary>
    internal sealed class SingleStatementFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<Statement, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly SingleStatementFolder Instance = new SingleStatementFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<Statement, IEnumerable<NameResolutionResult>> a1, ImmutableArray<Position> a2) =>
        a1.Result;
    }

    /// <summary>
    /// Results of the expression, then of the statement. Same shape and result as
    /// DoStatementFolder.
    /// </summary>
    internal sealed class ExpressionStatementConcatenator : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<NameResolutionResult>>, Folded<Statement, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly ExpressionStatementConcatenator Instance = new ExpressionStatementConcatenator();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<Expression, IEnumerable<NameResolutionResult>> a1, Folded<Statement, IEnumerable<NameResolutionResult>> a2, ImmutableArray<Position> a3) =>
        a1.Result.Concat(a2.Result);
    }

    /// <summary>
    /// Reverses the usual order: the statement's results come before the expression's, matching the
    /// order of the two parameters.
    /// </summary>
    internal sealed class StatementThenExpressionMerger : OptimizedClosures.FSharpFunc<NodePath, Folded<Statement, IEnumerable<NameResolutionResult>>, Folded<Expression, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly StatementThenExpressionMerger Instance = new StatementThenExpressionMerger();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<Statement, IEnumerable<NameResolutionResult>> a1, Folded<Expression, IEnumerable<NameResolutionResult>> a2, ImmutableArray<Position> a3) =>
        a1.Result.Concat(a2.Result);
    }

    /// <summary>
    /// Takes the path and four parts directly and returns a closure for the statement, which in
    /// turn returns a closure for the positions. Results are the three expressions a1, a2 and a4 in
    /// that order, skipping the ForDirection, then the statement. With a1 = [x], a2 = [y], a4 = []
    /// and a statement yielding [z], the result is x, y, z.
    /// </summary>
    internal sealed class ForLoopFolderFactory : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<NameResolutionResult>>, Folded<Expression, IEnumerable<NameResolutionResult>>, ForDirection, Folded<Expression, IEnumerable<NameResolutionResult>>, FSharpFunc<Folded<Statement, IEnumerable<NameResolutionResult>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>>>>
    {
      internal static readonly ForLoopFolderFactory Instance = new ForLoopFolderFactory();

      /// <summary>
      /// The concatenation sits inside the innermost closure, so it is built only after both the
      /// statement and the position array have been applied.
      /// </summary>
      public override FSharpFunc<Folded<Statement, IEnumerable<NameResolutionResult>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>>> Invoke(NodePath ctx, Folded<Expression, IEnumerable<NameResolutionResult>> a1, Folded<Expression, IEnumerable<NameResolutionResult>> a2, ForDirection a3, Folded<Expression, IEnumerable<NameResolutionResult>> a4) =>
        FSharpFunc<Folded<Statement, IEnumerable<NameResolutionResult>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>>>.FromConverter(a5 => FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>>.FromConverter(a6 => a1.Result.Concat(a2.Result).Concat(a4.Result).Concat(a5.Result)));
    }

    /// <summary>
    /// Results of both expressions in parameter order, then of the statement.
    /// </summary>
    internal sealed class DoLoopFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<NameResolutionResult>>, Folded<Expression, IEnumerable<NameResolutionResult>>, Folded<Statement, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly DoLoopFolder Instance = new DoLoopFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<Expression, IEnumerable<NameResolutionResult>> a1, Folded<Expression, IEnumerable<NameResolutionResult>> a2, Folded<Statement, IEnumerable<NameResolutionResult>> a3, ImmutableArray<Position> a4) =>
        a1.Result.Concat(a2.Result).Concat(a3.Result);
    }

    /// <summary>
    /// Results of the expression, then of the statement. Positions are ignored.
    /// </summary>
    internal sealed class ExitStatementFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<NameResolutionResult>>, Folded<Statement, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly ExitStatementFolder Instance = new ExitStatementFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<Expression, IEnumerable<NameResolutionResult>> a1, Folded<Statement, IEnumerable<NameResolutionResult>> a2, ImmutableArray<Position> a3) =>
        a1.Result.Concat(a2.Result);
    }

    /// <summary>
    /// Leaf that has only positions: it returns the starting sequence and ignores both the path and
    /// the position array.
    /// </summary>
    internal sealed class ConstantPositionResultFunc : OptimizedClosures.FSharpFunc<NodePath, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      internal readonly IEnumerable<NameResolutionResult> initial;

      internal ConstantPositionResultFunc(IEnumerable<NameResolutionResult> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, ImmutableArray<Position> a1) =>
        initial;
    }

    /// <summary>
    /// Passes a single expression's results through and drops its positions.
    /// </summary>
    internal sealed class ExpressionPositionSelector : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly ExpressionPositionSelector Instance = new ExpressionPositionSelector();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<Expression, IEnumerable<NameResolutionResult>> a1, ImmutableArray<Position> a2) =>
        a1.Result;
    }

    /// <summary>
    /// Results of the annotations first, then of the type definition. The identifier and the
    /// VariableScope add nothing. The position array arrives through the returned closure and is
    /// ignored.
    /// </summary>
    internal sealed class CombinedResultFactory : OptimizedClosures.FSharpFunc<NodePath, Folded<FSharpList<Annotation>, IEnumerable<NameResolutionResult>>, Identifier, Folded<TypeDefinition, IEnumerable<NameResolutionResult>>, VariableScope, FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>>>
    {
      internal static readonly CombinedResultFactory Instance = new CombinedResultFactory();

      public override FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>> Invoke(NodePath ctx, Folded<FSharpList<Annotation>, IEnumerable<NameResolutionResult>> a1, Identifier a2, Folded<TypeDefinition, IEnumerable<NameResolutionResult>> a3, VariableScope a4) =>
        FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>>.FromConverter(a5 => a1.Result.Concat(a3.Result));
    }

    /// <summary>
    /// The access modifier is a plain option, not a folded child, so a missing or present modifier
    /// changes nothing. Only the variable declaration contributes.
    /// </summary>
    internal sealed class AccessModifierFolder : OptimizedClosures.FSharpFunc<NodePath, FSharpOption<VariableAccessModifier>, Folded<VariableDeclaration, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly AccessModifierFolder Instance = new AccessModifierFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, FSharpOption<VariableAccessModifier> a1, Folded<VariableDeclaration, IEnumerable<NameResolutionResult>> a2, ImmutableArray<Position> a3) =>
        a2.Result;
    }

    /// <summary>
    /// List step in head and rest form. For [v1; v2], the fold gives v1's results, then v2's, then
    /// whatever the empty-list case returns at the end.
    /// </summary>
    internal sealed class VariableDeclarationListFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<VariableDeclarations, IEnumerable<NameResolutionResult>>, Folded<FSharpList<VariableDeclarations>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly VariableDeclarationListFolder Instance = new VariableDeclarationListFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<VariableDeclarations, IEnumerable<NameResolutionResult>> a1, Folded<FSharpList<VariableDeclarations>, IEnumerable<NameResolutionResult>> a2) =>
        a1.Result.Concat(a2.Result);
    }

    /// <summary>
    /// Returns the starting sequence for every path. It is used where a node has no folded
    /// children.
    /// </summary>
    internal sealed class ConstantResultFunc : FSharpFunc<NodePath, IEnumerable<NameResolutionResult>>
    {
      internal readonly IEnumerable<NameResolutionResult> initial;

      internal ConstantResultFunc(IEnumerable<NameResolutionResult> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx) =>
        initial;
    }

    /// <summary>
    /// Joins two folded parameter declarations, first before second, keeping their order.
    /// </summary>
    internal sealed class ParameterDeclarationFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<ParameterDeclaration, IEnumerable<NameResolutionResult>>, Folded<ParameterDeclaration, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly ParameterDeclarationFolder Instance = new ParameterDeclarationFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<ParameterDeclaration, IEnumerable<NameResolutionResult>> a1, Folded<ParameterDeclaration, IEnumerable<NameResolutionResult>> a2, ImmutableArray<Position> a3) =>
        a1.Result.Concat(a2.Result);
    }

    /// <summary>
    /// Only the parameter's type definition carries results; the evaluation kind and the name are
    /// plain parts.
    /// </summary>
    internal sealed class ParameterEvaluationFolder : OptimizedClosures.FSharpFunc<NodePath, ParameterEvaluation, Identifier, Folded<TypeDefinition, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly ParameterEvaluationFolder Instance = new ParameterEvaluationFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, ParameterEvaluation a1, Identifier a2, Folded<TypeDefinition, IEnumerable<NameResolutionResult>> a3, ImmutableArray<Position> a4) =>
        a3.Result;
    }

    /// <summary>
    /// Holds a starting sequence and, unlike the plain pass-through folders, puts it before the
    /// children. The order is: the starting sequence, then the optional declarations through Opt,
    /// then the statement.
    /// </summary>
    internal sealed class LocalScopeFolder : OptimizedClosures.FSharpFunc<NodePath, FSharpOption<Folded<VariableDeclarations, IEnumerable<NameResolutionResult>>>, Folded<Statement, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      internal readonly IEnumerable<NameResolutionResult> initial;

      internal LocalScopeFolder(IEnumerable<NameResolutionResult> initial)
      {
        this.initial = initial;
      }

      /// <summary>
      /// With starting sequence [s], no declarations (None, which F# represents as null) and a
      /// statement yielding [t], the result is s, t.
      /// </summary>
      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, FSharpOption<Folded<VariableDeclarations, IEnumerable<NameResolutionResult>>> a1, Folded<Statement, IEnumerable<NameResolutionResult>> a2, ImmutableArray<Position> a3) =>
        initial.Concat(Opt(a1)).Concat(a2.Result);
    }

    /// <summary>
    /// The optional identifier is plain and ignored, so only the type definition's results are
    /// kept.
    /// </summary>
    internal sealed class OptionalNameFolder : OptimizedClosures.FSharpFunc<NodePath, FSharpOption<Identifier>, Folded<TypeDefinition, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly OptionalNameFolder Instance = new OptionalNameFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, FSharpOption<Identifier> a1, Folded<TypeDefinition, IEnumerable<NameResolutionResult>> a2) =>
        a2.Result;
    }

    /// <summary>
    /// Results of the annotations, then of the parameters, then of the optional return type; scope
    /// and name add nothing. The return type and the positions come through nested closures because
    /// the base closure takes only the path and four parts.
    /// </summary>
    internal sealed class ProcedureDeclarationFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<FSharpList<Annotation>, IEnumerable<NameResolutionResult>>, ProcedureScope, Identifier, Folded<ParameterDeclaration, IEnumerable<NameResolutionResult>>, FSharpFunc<Folded<FSharpOption<ReturnType>, IEnumerable<NameResolutionResult>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>>>>
    {
      internal static readonly ProcedureDeclarationFolder Instance = new ProcedureDeclarationFolder();

      /// <summary>
      /// Opt is not needed for the return type: its folded child always exists and wraps the option
      /// itself, so an absent return type only folds to its own result.
      /// </summary>
      public override FSharpFunc<Folded<FSharpOption<ReturnType>, IEnumerable<NameResolutionResult>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>>> Invoke(NodePath ctx, Folded<FSharpList<Annotation>, IEnumerable<NameResolutionResult>> a1, ProcedureScope a2, Identifier a3, Folded<ParameterDeclaration, IEnumerable<NameResolutionResult>> a4) =>
        FSharpFunc<Folded<FSharpOption<ReturnType>, IEnumerable<NameResolutionResult>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>>>.FromConverter(a5 => FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>>.FromConverter(a6 => a1.Result.Concat(a4.Result).Concat(a5.Result)));
    }

    /// <summary>
    /// Procedure-level leaf: the starting sequence, whatever the path.
    /// </summary>
    internal sealed class EmptyProcedureResult : FSharpFunc<NodePath, IEnumerable<NameResolutionResult>>
    {
      internal readonly IEnumerable<NameResolutionResult> initial;

      internal EmptyProcedureResult(IEnumerable<NameResolutionResult> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx) =>
        initial;
    }

    /// <summary>
    /// Joins two folded procedure declarations, first before second, so a chain of them keeps
    /// declaration order.
    /// </summary>
    internal sealed class ProcedureDeclarationPairFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<ProcedureDeclaration, IEnumerable<NameResolutionResult>>, Folded<ProcedureDeclaration, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly ProcedureDeclarationPairFolder Instance = new ProcedureDeclarationPairFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<ProcedureDeclaration, IEnumerable<NameResolutionResult>> a1, Folded<ProcedureDeclaration, IEnumerable<NameResolutionResult>> a2) =>
        a1.Result.Concat(a2.Result);
    }

    /// <summary>
    /// The ProcedureDeclaration is passed as plain syntax and ignored. Results are the folded
    /// header tuple's, then the optional body tuple's through Opt, so a procedure without a body
    /// yields only its header results.
    /// </summary>
    internal sealed class ProcedureBodyCombiner : OptimizedClosures.FSharpFunc<NodePath, ProcedureDeclaration, Folded<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, IEnumerable<NameResolutionResult>>, FSharpOption<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, IEnumerable<NameResolutionResult>>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly ProcedureBodyCombiner Instance = new ProcedureBodyCombiner();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, ProcedureDeclaration a1, Folded<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, IEnumerable<NameResolutionResult>> a2, FSharpOption<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, IEnumerable<NameResolutionResult>>> a3, ImmutableArray<Position> a4) =>
        a2.Result.Concat(Opt(a3));
    }

    /// <summary>
    /// Results of the annotations, then of the parameters; the name in between adds nothing.
    /// </summary>
    internal sealed class AnnotationParameterAppender : OptimizedClosures.FSharpFunc<NodePath, Folded<FSharpList<Annotation>, IEnumerable<NameResolutionResult>>, Identifier, Folded<ParameterDeclaration, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly AnnotationParameterAppender Instance = new AnnotationParameterAppender();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<FSharpList<Annotation>, IEnumerable<NameResolutionResult>> a1, Identifier a2, Folded<ParameterDeclaration, IEnumerable<NameResolutionResult>> a3, ImmutableArray<Position> a4) =>
        a1.Result.Concat(a3.Result);
    }

    /// <summary>
    /// Another constant leaf: the same starting sequence for every path.
    /// </summary>
    internal sealed class DefaultResultFunc : FSharpFunc<NodePath, IEnumerable<NameResolutionResult>>
    {
      internal readonly IEnumerable<NameResolutionResult> initial;

      internal DefaultResultFunc(IEnumerable<NameResolutionResult> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx) =>
        initial;
    }

    /// <summary>
    /// Joins two folded event declarations in parameter order.
    /// </summary>
    internal sealed class EventDeclarationFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<EventDeclaration, IEnumerable<NameResolutionResult>>, Folded<EventDeclaration, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly EventDeclarationFolder Instance = new EventDeclarationFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<EventDeclaration, IEnumerable<NameResolutionResult>> a1, Folded<EventDeclaration, IEnumerable<NameResolutionResult>> a2) =>
        a1.Result.Concat(a2.Result);
    }

    /// <summary>
    /// The TypeDefinition arrives unfolded, so only the folded list of optional identifiers
    /// contributes.
    /// </summary>
    internal sealed class TypeOptionFolder : OptimizedClosures.FSharpFunc<NodePath, TypeDefinition, Folded<FSharpList<FSharpOption<Identifier>>, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly TypeOptionFolder Instance = new TypeOptionFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, TypeDefinition a1, Folded<FSharpList<FSharpOption<Identifier>>, IEnumerable<NameResolutionResult>> a2, ImmutableArray<Position> a3) =>
        a2.Result;
    }

    /// <summary>
    /// Each option value yields the starting sequence, independent of which value it is.
    /// </summary>
    internal sealed class OptionValueResult : OptimizedClosures.FSharpFunc<NodePath, OptionValue, IEnumerable<NameResolutionResult>>
    {
      internal readonly IEnumerable<NameResolutionResult> initial;

      internal OptionValueResult(IEnumerable<NameResolutionResult> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, OptionValue a1) =>
        initial;
    }

    /// <summary>
    /// List step over optional identifiers: results of the head, then of the rest of the list.
    /// </summary>
    internal sealed class OptionValuesAppender : OptimizedClosures.FSharpFunc<NodePath, Folded<FSharpOption<Identifier>, IEnumerable<NameResolutionResult>>, Folded<FSharpList<FSharpOption<Identifier>>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly OptionValuesAppender Instance = new OptionValuesAppender();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<FSharpOption<Identifier>, IEnumerable<NameResolutionResult>> a1, Folded<FSharpList<FSharpOption<Identifier>>, IEnumerable<NameResolutionResult>> a2) =>
        a1.Result.Concat(a2.Result);
    }

    internal sealed partial class PageControlNameFolder
    {
      /// <summary>
      /// Shared instance, since the folder keeps no state between nodes.
      /// </summary>
      internal static readonly PageControlNameFolder Instance = new PageControlNameFolder();
    }

    /// <summary>
    /// Both identifiers are plain and contribute nothing; the control's results are those of its
    /// properties.
    /// </summary>
    internal sealed class PageControlAliasFolder : OptimizedClosures.FSharpFunc<NodePath, Identifier, Identifier, Folded<Property, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly PageControlAliasFolder Instance = new PageControlAliasFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Identifier a1, Identifier a2, Folded<Property, IEnumerable<NameResolutionResult>> a3) =>
        a3.Result;
    }

    /// <summary>
    /// The ObjectReference is passed unfolded, so it adds no results here; only the properties
    /// count.
    /// </summary>
    internal sealed class PageControlObjectFolder : OptimizedClosures.FSharpFunc<NodePath, Identifier, ObjectReference, Folded<Property, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly PageControlObjectFolder Instance = new PageControlObjectFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Identifier a1, ObjectReference a2, Folded<Property, IEnumerable<NameResolutionResult>> a3) =>
        a3.Result;
    }

    /// <summary>
    /// Same shape and result as PageControlObjectFolder: the identifier and the ObjectReference are
    /// ignored and the properties pass through.
    /// </summary>
    internal sealed class PageControlReferenceFolder : OptimizedClosures.FSharpFunc<NodePath, Identifier, ObjectReference, Folded<Property, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly PageControlReferenceFolder Instance = new PageControlReferenceFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Identifier a1, ObjectReference a2, Folded<Property, IEnumerable<NameResolutionResult>> a3) =>
        a3.Result;
    }

    /// <summary>
    /// Results of the properties, then of the controls, then of the actions; the group kind and the
    /// name add nothing. The actions arrive through the returned closure.
    /// </summary>
    internal sealed class PageGroupFolder : OptimizedClosures.FSharpFunc<NodePath, PageGroupKind, Identifier, Folded<Property, IEnumerable<NameResolutionResult>>, Folded<PageControl, IEnumerable<NameResolutionResult>>, FSharpFunc<Folded<PageAction, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>>
    {
      internal static readonly PageGroupFolder Instance = new PageGroupFolder();

      /// <summary>
      /// Nothing is concatenated until the actions closure is applied, because the base closure
      /// takes only four parts after the path.
      /// </summary>
      public override FSharpFunc<Folded<PageAction, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>> Invoke(NodePath ctx, PageGroupKind a1, Identifier a2, Folded<Property, IEnumerable<NameResolutionResult>> a3, Folded<PageControl, IEnumerable<NameResolutionResult>> a4) =>
        FSharpFunc<Folded<PageAction, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>.FromConverter(a5 => a3.Result.Concat(a4.Result).Concat(a5.Result));
    }

    /// <summary>
    /// Empty page-area case: the starting sequence for every path.
    /// </summary>
    internal sealed class EmptyPageAreaResult : FSharpFunc<NodePath, IEnumerable<NameResolutionResult>>
    {
      internal readonly IEnumerable<NameResolutionResult> initial;

      internal EmptyPageAreaResult(IEnumerable<NameResolutionResult> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx) =>
        initial;
    }

    /// <summary>
    /// Joins two folded control areas, first before second.
    /// </summary>
    internal sealed class PageControlAreaFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<PageControlArea, IEnumerable<NameResolutionResult>>, Folded<PageControlArea, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly PageControlAreaFolder Instance = new PageControlAreaFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<PageControlArea, IEnumerable<NameResolutionResult>> a1, Folded<PageControlArea, IEnumerable<NameResolutionResult>> a2) =>
        a1.Result.Concat(a2.Result);
    }

    /// <summary>
    /// Results of the nested controls come before the node's own property results; the identifier
    /// and positions are ignored.
    /// </summary>
    internal sealed class PageControlPropertyMerge : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<PageControl, IEnumerable<NameResolutionResult>>, Folded<Property, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly PageControlPropertyMerge Instance = new PageControlPropertyMerge();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Identifier a1, Folded<PageControl, IEnumerable<NameResolutionResult>> a2, Folded<Property, IEnumerable<NameResolutionResult>> a3, ImmutableArray<Position> a4) =>
        a2.Result.Concat(a3.Result);
    }

    /// <summary>
    /// Constant leaf for page actions: returns the starting sequence.
    /// </summary>
    internal sealed class EmptyPageActionResult : FSharpFunc<NodePath, IEnumerable<NameResolutionResult>>
    {
      internal readonly IEnumerable<NameResolutionResult> initial;

      internal EmptyPageActionResult(IEnumerable<NameResolutionResult> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx) =>
        initial;
    }

    /// <summary>
    /// Joins two folded page actions in parameter order.
    /// </summary>
    internal sealed class PageActionFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<PageAction, IEnumerable<NameResolutionResult>>, Folded<PageAction, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly PageActionFolder Instance = new PageActionFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<PageAction, IEnumerable<NameResolutionResult>> a1, Folded<PageAction, IEnumerable<NameResolutionResult>> a2) =>
        a1.Result.Concat(a2.Result);
    }

    /// <summary>
    /// Passes the property results through and ignores the identifier.
    /// </summary>
    internal sealed class IdentifierPropertyPassthrough : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly IdentifierPropertyPassthrough Instance = new IdentifierPropertyPassthrough();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Identifier a1, Folded<Property, IEnumerable<NameResolutionResult>> a2) =>
        a2.Result;
    }

    /// <summary>
    /// Returns the starting sequence whatever identifier it receives, so this leaf resolves no name
    /// itself.
    /// </summary>
    internal sealed class IdentifierResolutionConstant : OptimizedClosures.FSharpFunc<NodePath, Identifier, IEnumerable<NameResolutionResult>>
    {
      internal readonly IEnumerable<NameResolutionResult> initial;

      internal IdentifierResolutionConstant(IEnumerable<NameResolutionResult> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Identifier a1) =>
        initial;
    }

    /// <summary>
    /// Results of the properties, then of the nested action.
    /// </summary>
    internal sealed class PageActionPropertyFolder : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, IEnumerable<NameResolutionResult>>, Folded<PageAction, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly PageActionPropertyFolder Instance = new PageActionPropertyFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Identifier a1, Folded<Property, IEnumerable<NameResolutionResult>> a2, Folded<PageAction, IEnumerable<NameResolutionResult>> a3) =>
        a2.Result.Concat(a3.Result);
    }

    /// <summary>
    /// The plain identifier a1 is ignored, but the folded identifier a2 is kept, ahead of the
    /// properties. Whatever its folder returned, for instance IdentifierResolutionConstant's
    /// starting sequence, therefore appears in the result.
    /// </summary>
    internal sealed class IdentifierFoldedPropertyMerge : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Identifier, IEnumerable<NameResolutionResult>>, Folded<Property, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly IdentifierFoldedPropertyMerge Instance = new IdentifierFoldedPropertyMerge();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Identifier a1, Folded<Identifier, IEnumerable<NameResolutionResult>> a2, Folded<Property, IEnumerable<NameResolutionResult>> a3) =>
        a2.Result.Concat(a3.Result);
    }

    /// <summary>
    /// Same shape as IdentifierPropertyPassthrough: the identifier is dropped and the property
    /// results pass through.
    /// </summary>
    internal sealed class IdentifierPropertyResult : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly IdentifierPropertyResult Instance = new IdentifierPropertyResult();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Identifier a1, Folded<Property, IEnumerable<NameResolutionResult>> a2) =>
        a2.Result;
    }

    /// <summary>
    /// Property results only; the identifier is a plain part.
    /// </summary>
    internal sealed class PageActionLabelFolder : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly PageActionLabelFolder Instance = new PageActionLabelFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Identifier a1, Folded<Property, IEnumerable<NameResolutionResult>> a2) =>
        a2.Result;
    }

    /// <summary>
    /// Property results only, exactly like PageActionLabelFolder.
    /// </summary>
    internal sealed class PageActionValueFolder : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly PageActionValueFolder Instance = new PageActionValueFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Identifier a1, Folded<Property, IEnumerable<NameResolutionResult>> a2) =>
        a2.Result;
    }

    /// <summary>
    /// Passes the concrete action's results through; the position array adds nothing.
    /// </summary>
    internal sealed class ConcretePageActionFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<ConcretePageAction, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly ConcretePageActionFolder Instance = new ConcretePageActionFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<ConcretePageAction, IEnumerable<NameResolutionResult>> a1, ImmutableArray<Position> a2) =>
        a1.Result;
    }

    /// <summary>
    /// Constant leaf for lists of page areas: returns the starting sequence.
    /// </summary>
    internal sealed class EmptyPageAreaListResult : FSharpFunc<NodePath, IEnumerable<NameResolutionResult>>
    {
      internal readonly IEnumerable<NameResolutionResult> initial;

      internal EmptyPageAreaListResult(IEnumerable<NameResolutionResult> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx) =>
        initial;
    }

    /// <summary>
    /// Joins two folded action areas, first before second.
    /// </summary>
    internal sealed class PageActionAreaFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<PageActionArea, IEnumerable<NameResolutionResult>>, Folded<PageActionArea, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly PageActionAreaFolder Instance = new PageActionAreaFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<PageActionArea, IEnumerable<NameResolutionResult>> a1, Folded<PageActionArea, IEnumerable<NameResolutionResult>> a2) =>
        a1.Result.Concat(a2.Result);
    }

    /// <summary>
    /// Results of the nested action come before the properties; the identifier and positions are
    /// ignored.
    /// </summary>
    internal sealed class PageActionPropertyMerge : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<PageAction, IEnumerable<NameResolutionResult>>, Folded<Property, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly PageActionPropertyMerge Instance = new PageActionPropertyMerge();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Identifier a1, Folded<PageAction, IEnumerable<NameResolutionResult>> a2, Folded<Property, IEnumerable<NameResolutionResult>> a3, ImmutableArray<Position> a4) =>
        a2.Result.Concat(a3.Result);
    }

    /// <summary>
    /// Results of the properties, then of the layout if present. A missing layout (null option)
    /// goes through Opt and adds nothing.
    /// </summary>
    internal sealed class OptionalLayoutMerge : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, IEnumerable<NameResolutionResult>>, FSharpOption<Folded<PageExtensionLayout, IEnumerable<NameResolutionResult>>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly OptionalLayoutMerge Instance = new OptionalLayoutMerge();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Identifier a1, Folded<Property, IEnumerable<NameResolutionResult>> a2, FSharpOption<Folded<PageExtensionLayout, IEnumerable<NameResolutionResult>>> a3, ImmutableArray<Position> a4) =>
        a2.Result.Concat(Opt(a3));
    }

    /// <summary>
    /// A view's results are those of its properties; the name and positions add nothing.
    /// </summary>
    internal sealed class AnalysisViewFolder : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly AnalysisViewFolder Instance = new AnalysisViewFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Identifier a1, Folded<Property, IEnumerable<NameResolutionResult>> a2, ImmutableArray<Position> a3) =>
        a2.Result;
    }

    /// <summary>
    /// List step over views: results of the head view, then of the remaining list.
    /// </summary>
    internal sealed class AnalysisViewListAppender : OptimizedClosures.FSharpFunc<NodePath, Folded<AnalysisView, IEnumerable<NameResolutionResult>>, Folded<FSharpList<AnalysisView>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly AnalysisViewListAppender Instance = new AnalysisViewListAppender();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<AnalysisView, IEnumerable<NameResolutionResult>> a1, Folded<FSharpList<AnalysisView>, IEnumerable<NameResolutionResult>> a2) =>
        a1.Result.Concat(a2.Result);
    }

    /// <summary>
    /// Passes the folded view list through unchanged.
    /// </summary>
    internal sealed class AnalysisViewsFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<FSharpList<AnalysisView>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly AnalysisViewsFolder Instance = new AnalysisViewsFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<FSharpList<AnalysisView>, IEnumerable<NameResolutionResult>> a1) =>
        a1.Result;
    }

    /// <summary>
    /// Results of the folded optional identifier, then of the added views. The Positioning and the
    /// trailing identifier are plain parts and ignored.
    /// </summary>
    internal sealed class AnalysisViewAddChangeFolder : OptimizedClosures.FSharpFunc<NodePath, Positioning, Folded<FSharpOption<Identifier>, IEnumerable<NameResolutionResult>>, Folded<FSharpList<AnalysisView>, IEnumerable<NameResolutionResult>>, Identifier, IEnumerable<NameResolutionResult>>
    {
      internal static readonly AnalysisViewAddChangeFolder Instance = new AnalysisViewAddChangeFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Positioning a1, Folded<FSharpOption<Identifier>, IEnumerable<NameResolutionResult>> a2, Folded<FSharpList<AnalysisView>, IEnumerable<NameResolutionResult>> a3, Identifier a4) =>
        a2.Result.Concat(a3.Result);
    }

    /// <summary>
    /// Both children are folded: the identifier's results come first, then the properties'.
    /// </summary>
    internal sealed class AnalysisViewModifyChangeFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<Identifier, IEnumerable<NameResolutionResult>>, Folded<Property, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly AnalysisViewModifyChangeFolder Instance = new AnalysisViewModifyChangeFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<Identifier, IEnumerable<NameResolutionResult>> a1, Folded<Property, IEnumerable<NameResolutionResult>> a2, ImmutableArray<Position> a3) =>
        a1.Result.Concat(a2.Result);
    }

    /// <summary>
    /// Results of the folded optional identifier, then of the folded identifier list, so results
    /// for the listed names appear in list order. Positioning and the last identifier add nothing.
    /// </summary>
    internal sealed class AnalysisViewMoveChangeFolder : OptimizedClosures.FSharpFunc<NodePath, Positioning, Folded<FSharpOption<Identifier>, IEnumerable<NameResolutionResult>>, Folded<FSharpList<Identifier>, IEnumerable<NameResolutionResult>>, Identifier, IEnumerable<NameResolutionResult>>
    {
      internal static readonly AnalysisViewMoveChangeFolder Instance = new AnalysisViewMoveChangeFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Positioning a1, Folded<FSharpOption<Identifier>, IEnumerable<NameResolutionResult>> a2, Folded<FSharpList<Identifier>, IEnumerable<NameResolutionResult>> a3, Identifier a4) =>
        a2.Result.Concat(a3.Result);
    }

    /// <summary>
    /// List step over view changes: results of the head change, then of the rest.
    /// </summary>
    internal sealed class AnalysisViewChangeListAppender : OptimizedClosures.FSharpFunc<NodePath, Folded<AnalysisViewChange, IEnumerable<NameResolutionResult>>, Folded<FSharpList<AnalysisViewChange>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly AnalysisViewChangeListAppender Instance = new AnalysisViewChangeListAppender();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<AnalysisViewChange, IEnumerable<NameResolutionResult>> a1, Folded<FSharpList<AnalysisViewChange>, IEnumerable<NameResolutionResult>> a2) =>
        a1.Result.Concat(a2.Result);
    }

    /// <summary>
    /// Passes the folded change list through.
    /// </summary>
    internal sealed class PageExtensionAnalysisViewsFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<FSharpList<AnalysisViewChange>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly PageExtensionAnalysisViewsFolder Instance = new PageExtensionAnalysisViewsFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<FSharpList<AnalysisViewChange>, IEnumerable<NameResolutionResult>> a1) =>
        a1.Result;
    }

    /// <summary>
    /// Each system field yields the starting sequence, regardless of the field.
    /// </summary>
    internal sealed class SystemFieldResult : OptimizedClosures.FSharpFunc<NodePath, SystemField, IEnumerable<NameResolutionResult>>
    {
      internal readonly IEnumerable<NameResolutionResult> initial;

      internal SystemFieldResult(IEnumerable<NameResolutionResult> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, SystemField a1) =>
        initial;
    }

    /// <summary>
    /// List step over system fields: results of the head, then of the rest.
    /// </summary>
    internal sealed class SystemFieldsAppender : OptimizedClosures.FSharpFunc<NodePath, Folded<SystemField, IEnumerable<NameResolutionResult>>, Folded<FSharpList<SystemField>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly SystemFieldsAppender Instance = new SystemFieldsAppender();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<SystemField, IEnumerable<NameResolutionResult>> a1, Folded<FSharpList<SystemField>, IEnumerable<NameResolutionResult>> a2) =>
        a1.Result.Concat(a2.Result);
    }

    /// <summary>
    /// Results of the object properties, then of the folded callable tuple of variable lists,
    /// procedures and events.
    /// </summary>
    internal sealed class ObjectPropertyFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<Property, IEnumerable<NameResolutionResult>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly ObjectPropertyFolder PropertyAndCallableResultAppenderInstance = new ObjectPropertyFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<Property, IEnumerable<NameResolutionResult>> a1, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<NameResolutionResult>> a2) =>
        a1.Result.Concat(a2.Result);
    }

    /// <summary>
    /// Results of the properties, then of the layout, actions, views and analysis views, each only
    /// when present. With properties [p], actions [a] and the other three absent, the result is p,
    /// a.
    /// </summary>
    internal sealed class MergePageExtensionResults : OptimizedClosures.FSharpFunc<NodePath, Folded<Property, IEnumerable<NameResolutionResult>>, FSharpOption<Folded<PageExtensionLayout, IEnumerable<NameResolutionResult>>>, FSharpOption<Folded<PageExtensionActions, IEnumerable<NameResolutionResult>>>, FSharpOption<Folded<PageExtensionViews, IEnumerable<NameResolutionResult>>>, FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, IEnumerable<NameResolutionResult>>>, IEnumerable<NameResolutionResult>>>
    {
      internal static readonly MergePageExtensionResults Instance = new MergePageExtensionResults();

      /// <summary>
      /// The analysis views come through the returned closure, so nothing is combined until that
      /// fifth optional part is applied.
      /// </summary>
      public override FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, IEnumerable<NameResolutionResult>>>, IEnumerable<NameResolutionResult>> Invoke(NodePath ctx, Folded<Property, IEnumerable<NameResolutionResult>> a1, FSharpOption<Folded<PageExtensionLayout, IEnumerable<NameResolutionResult>>> a2, FSharpOption<Folded<PageExtensionActions, IEnumerable<NameResolutionResult>>> a3, FSharpOption<Folded<PageExtensionViews, IEnumerable<NameResolutionResult>>> a4) =>
        FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, IEnumerable<NameResolutionResult>>>, IEnumerable<NameResolutionResult>>.FromConverter(a5 => a1.Result.Concat(Opt(a2)).Concat(Opt(a3)).Concat(Opt(a4)).Concat(Opt(a5)));
    }

    /// <summary>
    /// The name string and the ObjectReference are plain and ignored; only the folded tuple of
    /// properties and optional parts contributes.
    /// </summary>
    internal sealed class ObjectNameFolder : OptimizedClosures.FSharpFunc<NodePath, string, ObjectReference, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>>, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly ObjectNameFolder Instance = new ObjectNameFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, string a1, ObjectReference a2, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>>, IEnumerable<NameResolutionResult>> a3, ImmutableArray<Position> a4) =>
        a3.Result;
    }

    /// <summary>
    /// Parts in result order: properties, then the optional DataSet, the optional tuple that holds
    /// a property, layout and actions, the optional Rendering, the optional Labels, and last the
    /// callable tuple, which is never optional.
    /// </summary>
    internal sealed class ObjectDataSetFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<Property, IEnumerable<NameResolutionResult>>, FSharpOption<Folded<DataSet, IEnumerable<NameResolutionResult>>>, FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<NameResolutionResult>>>, FSharpOption<Folded<Rendering, IEnumerable<NameResolutionResult>>>, FSharpFunc<FSharpOption<Folded<Labels, IEnumerable<NameResolutionResult>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>>>
    {
      internal static readonly ObjectDataSetFolder Instance = new ObjectDataSetFolder();

      /// <summary>
      /// Labels and callables each arrive through one nested closure, and the concatenation is
      /// built only inside the last. Each optional part that is absent adds nothing through Opt.
      /// </summary>
      public override FSharpFunc<FSharpOption<Folded<Labels, IEnumerable<NameResolutionResult>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>> Invoke(NodePath ctx, Folded<Property, IEnumerable<NameResolutionResult>> a1, FSharpOption<Folded<DataSet, IEnumerable<NameResolutionResult>>> a2, FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<NameResolutionResult>>> a3, FSharpOption<Folded<Rendering, IEnumerable<NameResolutionResult>>> a4) =>
        FSharpFunc<FSharpOption<Folded<Labels, IEnumerable<NameResolutionResult>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>>.FromConverter(a5 => FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>.FromConverter(a6 => a1.Result.Concat(Opt(a2)).Concat(Opt(a3)).Concat(Opt(a4)).Concat(Opt(a5)).Concat(a6.Result)));
    }

    /// <summary>
    /// The int and string parts are ignored; the folded tuple's results pass through as they are.
    /// </summary>
    internal sealed class ObjectDataSetChangeFolder : OptimizedClosures.FSharpFunc<NodePath, int, string, Folded<Tuple<Property, FSharpOption<DataSet>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly ObjectDataSetChangeFolder Instance = new ObjectDataSetChangeFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, int a1, string a2, Folded<Tuple<Property, FSharpOption<DataSet>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<NameResolutionResult>> a3, ImmutableArray<Position> a4) =>
        a3.Result;
    }

    /// <summary>
    /// Constant leaf for XML port nodes: the starting sequence for every path.
    /// </summary>
    internal sealed class EmptyXmlPortResult : FSharpFunc<NodePath, IEnumerable<NameResolutionResult>>
    {
      internal readonly IEnumerable<NameResolutionResult> initial;

      internal EmptyXmlPortResult(IEnumerable<NameResolutionResult> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx) =>
        initial;
    }

    /// <summary>
    /// Joins two folded XML port nodes in parameter order.
    /// </summary>
    internal sealed class AppendXmlPortResults : OptimizedClosures.FSharpFunc<NodePath, Folded<XmlPortNode, IEnumerable<NameResolutionResult>>, Folded<XmlPortNode, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly AppendXmlPortResults AppendXmlPortInstance = new AppendXmlPortResults();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<XmlPortNode, IEnumerable<NameResolutionResult>> a1, Folded<XmlPortNode, IEnumerable<NameResolutionResult>> a2) =>
        a1.Result.Concat(a2.Result);
    }

    /// <summary>
    /// Passes the abstract node's results through; positions are ignored.
    /// </summary>
    internal sealed class AbstractXmlPortFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<AbstractXmlPortNode, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly AbstractXmlPortFolder AbstractXmlPortInstance = new AbstractXmlPortFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<AbstractXmlPortNode, IEnumerable<NameResolutionResult>> a1, ImmutableArray<Position> a2) =>
        a1.Result;
    }

    /// <summary>
    /// Results of the nested nodes come before the properties. The identifier and the unfolded
    /// ObjectReference add nothing.
    /// </summary>
    internal sealed class AppendXmlAndPropertyResults : OptimizedClosures.FSharpFunc<NodePath, Identifier, ObjectReference, Folded<XmlPortNode, IEnumerable<NameResolutionResult>>, Folded<Property, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly AppendXmlAndPropertyResults AppendXmlAndPropertyInstance = new AppendXmlAndPropertyResults();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Identifier a1, ObjectReference a2, Folded<XmlPortNode, IEnumerable<NameResolutionResult>> a3, Folded<Property, IEnumerable<NameResolutionResult>> a4) =>
        a3.Result.Concat(a4.Result);
    }

    /// <summary>
    /// Same as AppendXmlAndPropertyResults without the object reference: nested nodes first, then
    /// properties.
    /// </summary>
    internal sealed class AppendXmlAndPropertyByName : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<XmlPortNode, IEnumerable<NameResolutionResult>>, Folded<Property, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly AppendXmlAndPropertyByName AppendXmlAndPropertyByNameInstance = new AppendXmlAndPropertyByName();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Identifier a1, Folded<XmlPortNode, IEnumerable<NameResolutionResult>> a2, Folded<Property, IEnumerable<NameResolutionResult>> a3) =>
        a2.Result.Concat(a3.Result);
    }

    /// <summary>
    /// Results of the expression, then of the nested nodes, then of the properties; the identifier
    /// adds nothing. The returned closure takes a single Position, not a position array, and
    /// ignores it.
    /// </summary>
    internal sealed class PositionResolverFactory : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Expression, IEnumerable<NameResolutionResult>>, Folded<XmlPortNode, IEnumerable<NameResolutionResult>>, Folded<Property, IEnumerable<NameResolutionResult>>, FSharpFunc<Position, IEnumerable<NameResolutionResult>>>
    {
      internal static readonly PositionResolverFactory PositionResolverFactoryInstance = new PositionResolverFactory();

      public override FSharpFunc<Position, IEnumerable<NameResolutionResult>> Invoke(NodePath ctx, Identifier a1, Folded<Expression, IEnumerable<NameResolutionResult>> a2, Folded<XmlPortNode, IEnumerable<NameResolutionResult>> a3, Folded<Property, IEnumerable<NameResolutionResult>> a4) =>
        FSharpFunc<Position, IEnumerable<NameResolutionResult>>.FromConverter(a5 => a2.Result.Concat(a3.Result).Concat(a4.Result));
    }

    /// <summary>
    /// The identifier is dropped and the property results pass through.
    /// </summary>
    internal sealed class PropertyOnlyResolver : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly PropertyOnlyResolver PropertyOnlyResolverInstance = new PropertyOnlyResolver();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Identifier a1, Folded<Property, IEnumerable<NameResolutionResult>> a2) =>
        a2.Result;
    }

    /// <summary>
    /// Results of the expression, then of the properties. The identifier and the single Position
    /// are ignored.
    /// </summary>
    internal sealed class ExpressionAndPropertyResolver : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Expression, IEnumerable<NameResolutionResult>>, Folded<Property, IEnumerable<NameResolutionResult>>, Position, IEnumerable<NameResolutionResult>>
    {
      internal static readonly ExpressionAndPropertyResolver ExpressionAndPropertyResolverInstance = new ExpressionAndPropertyResolver();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Identifier a1, Folded<Expression, IEnumerable<NameResolutionResult>> a2, Folded<Property, IEnumerable<NameResolutionResult>> a3, Position a4) =>
        a2.Result.Concat(a3.Result);
    }

    /// <summary>
    /// Constant leaf for enums: returns the starting sequence.
    /// </summary>
    internal sealed class EmptyEnumResult : FSharpFunc<NodePath, IEnumerable<NameResolutionResult>>
    {
      internal readonly IEnumerable<NameResolutionResult> initial;

      internal EmptyEnumResult(IEnumerable<NameResolutionResult> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx) =>
        initial;
    }

    /// <summary>
    /// Joins two folded enum values, first before second.
    /// </summary>
    internal sealed class EnumValueFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<EnumValue, IEnumerable<NameResolutionResult>>, Folded<EnumValue, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly EnumValueFolder EnumValueResultAppenderInstance = new EnumValueFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<EnumValue, IEnumerable<NameResolutionResult>> a1, Folded<EnumValue, IEnumerable<NameResolutionResult>> a2) =>
        a1.Result.Concat(a2.Result);
    }

    /// <summary>
    /// The int and the identifier are plain and ignored; only the value's properties contribute.
    /// </summary>
    internal sealed class EnumValueIndexFolder : OptimizedClosures.FSharpFunc<NodePath, int, Identifier, Folded<Property, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly EnumValueIndexFolder PropertyResultSelectorInstance = new EnumValueIndexFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, int a1, Identifier a2, Folded<Property, IEnumerable<NameResolutionResult>> a3, ImmutableArray<Position> a4) =>
        a3.Result;
    }

    /// <summary>
    /// Constant leaf for assembly lists: the starting sequence for every path.
    /// </summary>
    internal sealed class EmptyDotNetResult : FSharpFunc<NodePath, IEnumerable<NameResolutionResult>>
    {
      internal readonly IEnumerable<NameResolutionResult> initial;

      internal EmptyDotNetResult(IEnumerable<NameResolutionResult> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx) =>
        initial;
    }

    /// <summary>
    /// Joins two folded assemblies in parameter order.
    /// </summary>
    internal sealed class AssemblyResultAppender : OptimizedClosures.FSharpFunc<NodePath, Folded<DotNetAssembly, IEnumerable<NameResolutionResult>>, Folded<DotNetAssembly, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly AssemblyResultAppender AssemblyResultAppenderInstance = new AssemblyResultAppender();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<DotNetAssembly, IEnumerable<NameResolutionResult>> a1, Folded<DotNetAssembly, IEnumerable<NameResolutionResult>> a2) =>
        a1.Result.Concat(a2.Result);
    }

    /// <summary>
    /// Results of the properties, then of the type declarations; the name and positions add
    /// nothing.
    /// </summary>
    internal sealed class DotNetTypeNameFolder : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, IEnumerable<NameResolutionResult>>, Folded<DotNetTypeDeclaration, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly DotNetTypeNameFolder PropertyAndTypeResultAppenderInstance = new DotNetTypeNameFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Identifier a1, Folded<Property, IEnumerable<NameResolutionResult>> a2, Folded<DotNetTypeDeclaration, IEnumerable<NameResolutionResult>> a3, ImmutableArray<Position> a4) =>
        a2.Result.Concat(a3.Result);
    }

    /// <summary>
    /// Constant leaf for type declarations: returns the starting sequence.
    /// </summary>
    internal sealed class EmptyDotNetTypeResult : FSharpFunc<NodePath, IEnumerable<NameResolutionResult>>
    {
      internal readonly IEnumerable<NameResolutionResult> initial;

      internal EmptyDotNetTypeResult(IEnumerable<NameResolutionResult> initial)
      {
        this.initial = initial;
      }

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx) =>
        initial;
    }

    /// <summary>
    /// Joins two folded type declarations, first before second.
    /// </summary>
    internal sealed class DotNetTypeDeclarationFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<DotNetTypeDeclaration, IEnumerable<NameResolutionResult>>, Folded<DotNetTypeDeclaration, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
    {
      internal static readonly DotNetTypeDeclarationFolder TypeDeclarationResultAppenderInstance = new DotNetTypeDeclarationFolder();

      public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<DotNetTypeDeclaration, IEnumerable<NameResolutionResult>> a1, Folded<DotNetTypeDeclaration, IEnumerable<NameResolutionResult>> a2) =>
        a1.Result.Concat(a2.Result);
    }

    /// <summary>
    /// The Expression part is raw syntax rather than a folded child, so it adds no results here.
    /// With the two identifiers also ignored, only the properties count, and only once the position
    /// array has been applied to the returned closure.
    /// </summary>
    internal sealed class DotNetPropertyFolder : OptimizedClosures.FSharpFunc<NodePath, Identifier, Expression, FSharpOption<Identifier>, Folded<Property, IEnumerable<NameResolutionResult>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>>>
    {
      internal static readonly DotNetPropertyFolder ExpressionAliasResolverFactoryInstance = new DotNetPropertyFolder();

      public override FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>> Invoke(NodePath ctx, Identifier a1, Expression a2, FSharpOption<Identifier> a3, Folded<Property, IEnumerable<NameResolutionResult>> a4) =>
        FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>>.FromConverter(a5 => a4.Result);
    }
  }
}
