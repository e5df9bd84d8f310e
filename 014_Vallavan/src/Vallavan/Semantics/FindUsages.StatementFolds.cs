/*
 * Defines the options record that configures a usage search, plus a set of fold callbacks over
 * statements, expressions and switch cases whose result type is F# unit. The record stores six
 * values once in its constructor and exposes them through read-only properties. Its text form
 * comes from F# structured printing. Each callback class is a stateless closure with a shared
 * static Instance, so a fold can reuse one object at every node instead of allocating. Most
 * callbacks ignore their inputs and yield unit, a few hand a child's folded Result upward
 * unchanged, and the for-loop callback works in two stages: the first captures the loop header and
 * the second waits for the body.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Folder; using static Vallavan.Folder.Folder;
using Unit = Microsoft.FSharp.Core.Unit;

namespace Vallavan.Semantics
{
    public static partial class FindUsages
    {
        /// <summary>
        /// Represents options for finding usages of a symbol in source code.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed partial class FindUsageOptions
        {
            /// <summary>
            /// Backing field for TargetObject. The CompilationMapping index on each property (0 to
            /// 5) fixes that member's position in the record, which F# reflection and printing
            /// follow, so keep the indices in step with the constructor parameter order. A value
            /// option holds ValueNone when no id is present, without a heap allocation.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpValueOption<int> targetObjectId;

            /// <summary>
            /// The object whose usages we are looking for.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public FSharpValueOption<int> TargetObject
            {
                [DebuggerNonUserCode]
                get
                {
                    // No member of this class writes the field after construction. Being internal,
                    // it can still be assigned by other code in the same assembly, so the property
                    // is not guaranteed constant.
                    return targetObjectId;
                }
            }

            /// <summary>
            /// Backing field for TargetDeclarationReferences. Internal code can read it directly
            /// and bypass the property.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DeclarationSearch targetDeclarations;

            /// <summary>
            /// The target declaration reference(s) to find.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public DeclarationSearch TargetDeclarationReferences
            {
                [DebuggerNonUserCode]
                get
                {
                    return targetDeclarations;
                }
            }

            /// <summary>
            /// Backing field for SourceObject, set only by the constructor in this class.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal AlObject sourceAlObject;

            /// <summary>
            /// The object containing the reference to the target being sought.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public AlObject SourceObject
            {
                [DebuggerNonUserCode]
                get
                {
                    return sourceAlObject;
                }
            }

            /// <summary>
            /// Backing field for SourceObjectSymbol. The constructor does no range check, so any
            /// int, including a negative one, is stored as given.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int sourceObjectSymbolId;

            /// <summary>
            /// The symbol index in the reference to the target being sought.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public int SourceObjectSymbol
            {
                [DebuggerNonUserCode]
                get
                {
                    return sourceObjectSymbolId;
                }
            }

            /// <summary>
            /// Backing field for SourceModuleId. The Guid is a value type and is stored by value.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Guid sourceModuleGuid;

            /// <summary>
            /// The module id in the source object.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public Guid SourceModuleId
            {
                [DebuggerNonUserCode]
                get
                {
                    return sourceModuleGuid;
                }
            }

            /// <summary>
            /// Backing field for Symbols. The record keeps a reference to the index it was given
            /// and builds no copy of its own.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal WorkspaceSymbolIndex workspaceSymbols;

            /// <summary>
            /// The workspace symbol index.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public WorkspaceSymbolIndex Symbols
            {
                [DebuggerNonUserCode]
                get
                {
                    return workspaceSymbols;
                }
            }

            /// <param name="targetObject">The object whose usages we are looking for.</param>
            /// <param name="targetDeclarationReferences">The target declaration reference(s) to find.</param>
            /// <param name="sourceObject">The object containing the reference to the target being sought.</param>
            /// <param name="sourceObjectSymbol">The symbol index in the reference to the target being sought.</param>
            /// <param name="sourceModuleId">The module id in the source object.</param>
            /// <param name="symbols">The workspace symbol index.</param>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FindUsageOptions))]
            public FindUsageOptions(FSharpValueOption<int> targetObject, DeclarationSearch targetDeclarationReferences, AlObject sourceObject, int sourceObjectSymbol, Guid sourceModuleId, WorkspaceSymbolIndex symbols)
            {
                // Assigns all six fields in parameter order with no validation, so whatever the
                // caller passes, including null for a reference-typed argument, is stored
                // unchanged.
                targetObjectId = targetObject;
                targetDeclarations = targetDeclarationReferences;
                sourceAlObject = sourceObject;
                sourceObjectSymbolId = sourceObjectSymbol;
                sourceModuleGuid = sourceModuleId;
                workspaceSymbols = symbols;
            }

            public override string ToString()
            {
                // Builds an F# "%+A" format for this record type on every call and applies it to
                // this, giving the structured field-by-field text form.
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<FindUsageOptions, string>, Unit, string, string, FindUsageOptions>("%+A")).Invoke(this);
            }
        }

        /// <summary>
        /// Closure that merges two folded statements at one node. It ignores the path, both child
        /// folds and the positions, and returns unit.
        /// </summary>
        [Serializable]
        internal sealed class StatementPairMerge : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Statement, Unit>, Folded<Statement, Unit>, ImmutableArray<Position>, Unit>
        {
            [DebuggerNonUserCode]
            internal StatementPairMerge() { }

            /// <summary>
            /// Overriding the four-argument Invoke of the optimized closure lets a caller pass
            /// every argument in one call instead of applying them one at a time through curried
            /// functions.
            /// </summary>
            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folded<Statement, Unit> s1acc, Folded<Statement, Unit> s2acc, ImmutableArray<Position> p)
            {
                // F# represents the unit value as null at runtime, so returning null yields unit
                // and does not signal a missing result.
                return null;
            }

            /// <summary>
            /// Shared singleton. The class has no state, so one instance can serve every call.
            /// </summary>
            internal static readonly StatementPairMerge Instance = new StatementPairMerge();
        }

        /// <summary>
        /// Single-argument function from a node path to unit. It never reads the path.
        /// </summary>
        [Serializable]
        internal sealed class ResetNodePath : FSharpFunc<SemanticAnalysis.NodePath, Unit>
        {
            [DebuggerNonUserCode]
            internal ResetNodePath() { }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx)
            {
                return null;
            }

            internal static readonly ResetNodePath Instance = new ResetNodePath();
        }

        /// <summary>
        /// Passes the statement child's Result upward unchanged and discards the path and
        /// positions. With a unit result type this is unit, but the child's value is returned
        /// rather than a new one built.
        /// </summary>
        [Serializable]
        internal sealed class StatementFoldValue : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Statement, Unit>, ImmutableArray<Position>, Unit>
        {
            [DebuggerNonUserCode]
            internal StatementFoldValue() { }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folded<Statement, Unit> sacc, ImmutableArray<Position> p)
            {
                return sacc.Result;
            }

            internal static readonly StatementFoldValue Instance = new StatementFoldValue();
        }

        /// <summary>
        /// Callback for an expression, operator and expression shape. All three inputs and the
        /// positions are ignored, so the operator has no effect on the result.
        /// </summary>
        [Serializable]
        internal sealed class AssignmentFold : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Expression, Unit>, AssignOperator, Folded<Expression, Unit>, ImmutableArray<Position>, Unit>
        {
            [DebuggerNonUserCode]
            internal AssignmentFold() { }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folded<Expression, Unit> e1acc, AssignOperator op, Folded<Expression, Unit> e2acc, ImmutableArray<Position> p)
            {
                return null;
            }

            internal static readonly AssignmentFold Instance = new AssignmentFold();
        }

        /// <summary>
        /// Forwards the folded expression's Result. Unlike ExpressionPositionsFoldValue, this shape
        /// takes no positions argument.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionFoldValue : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Expression, Unit>, Unit>
        {
            [DebuggerNonUserCode]
            internal ExpressionFoldValue() { }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folded<Expression, Unit> eacc)
            {
                return eacc.Result;
            }

            internal static readonly ExpressionFoldValue Instance = new ExpressionFoldValue();
        }

        /// <summary>
        /// Takes one expression fold followed by two statement folds and positions, and yields unit
        /// regardless of any of them.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionStatementPairFold : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Expression, Unit>, Folded<Statement, Unit>, Folded<Statement, Unit>, ImmutableArray<Position>, Unit>
        {
            [DebuggerNonUserCode]
            internal ExpressionStatementPairFold() { }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folded<Expression, Unit> eacc, Folded<Statement, Unit> s1acc, Folded<Statement, Unit> s2acc, ImmutableArray<Position> p)
            {
                return null;
            }

            internal static readonly ExpressionStatementPairFold Instance = new ExpressionStatementPairFold();
        }

        /// <summary>
        /// Takes an expression fold then a statement fold, ignores both and returns unit. Several
        /// later classes share this exact signature.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionThenStatementFold : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Expression, Unit>, Folded<Statement, Unit>, ImmutableArray<Position>, Unit>
        {
            [DebuggerNonUserCode]
            internal ExpressionThenStatementFold() { }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folded<Expression, Unit> eacc, Folded<Statement, Unit> sacc, ImmutableArray<Position> p)
            {
                return null;
            }

            internal static readonly ExpressionThenStatementFold Instance = new ExpressionThenStatementFold();
        }

        /// <summary>
        /// Takes the folds of an expression, of the cases and of the else part. None of them
        /// reaches the result, which is unit.
        /// </summary>
        [Serializable]
        internal sealed class SwitchFold : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Expression, Unit>, Folded<Case, Unit>, Folded<CaseElse, Unit>, ImmutableArray<Position>, Unit>
        {
            [DebuggerNonUserCode]
            internal SwitchFold() { }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folded<Expression, Unit> eacc, Folded<Case, Unit> cacc, Folded<CaseElse, Unit> ceacc, ImmutableArray<Position> p)
            {
                return null;
            }

            internal static readonly SwitchFold Instance = new SwitchFold();
        }

        /// <summary>
        /// Combines two folded cases into unit, dropping both. An empty or missing case has no
        /// effect on the result.
        /// </summary>
        [Serializable]
        internal sealed class CasePairFold : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Case, Unit>, Folded<Case, Unit>, ImmutableArray<Position>, Unit>
        {
            [DebuggerNonUserCode]
            internal CasePairFold() { }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folded<Case, Unit> c1acc, Folded<Case, Unit> c2acc, ImmutableArray<Position> p)
            {
                return null;
            }

            internal static readonly CasePairFold Instance = new CasePairFold();
        }

        /// <summary>
        /// Has the same shape and behaviour as ResetNodePath and SkipNodePath, but each is its own
        /// type and singleton, so comparing these objects by reference tells them apart.
        /// </summary>
        [Serializable]
        internal sealed class ClearNodePath : FSharpFunc<SemanticAnalysis.NodePath, Unit>
        {
            [DebuggerNonUserCode]
            internal ClearNodePath() { }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx)
            {
                return null;
            }

            internal static readonly ClearNodePath Instance = new ClearNodePath();
        }

        /// <summary>
        /// Has the same signature as ExpressionThenStatementFold and also returns unit. It is kept
        /// as a separate type with its own Instance.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionAndStatementFold : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Expression, Unit>, Folded<Statement, Unit>, ImmutableArray<Position>, Unit>
        {
            [DebuggerNonUserCode]
            internal ExpressionAndStatementFold() { }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folded<Expression, Unit> eacc, Folded<Statement, Unit> sacc, ImmutableArray<Position> p)
            {
                return null;
            }

            internal static readonly ExpressionAndStatementFold Instance = new ExpressionAndStatementFold();
        }

        /// <summary>
        /// Path-only callback that ignores its argument and returns unit, like the other two
        /// single-argument closures here.
        /// </summary>
        [Serializable]
        internal sealed class SkipNodePath : FSharpFunc<SemanticAnalysis.NodePath, Unit>
        {
            [DebuggerNonUserCode]
            internal SkipNodePath() { }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx)
            {
                return null;
            }

            internal static readonly SkipNodePath Instance = new SkipNodePath();
        }

        /// <summary>
        /// Behaves the same as StatementFoldValue: it returns the statement child's Result and
        /// drops the path and positions.
        /// </summary>
        [Serializable]
        internal sealed class StatementFoldOutput : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Statement, Unit>, ImmutableArray<Position>, Unit>
        {
            [DebuggerNonUserCode]
            internal StatementFoldOutput() { }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folded<Statement, Unit> sacc, ImmutableArray<Position> p)
            {
                return sacc.Result;
            }

            internal static readonly StatementFoldOutput Instance = new StatementFoldOutput();
        }

        [Serializable]
        internal sealed class ExpressionStatementFoldPair : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Expression, Unit>, Folded<Statement, Unit>, ImmutableArray<Position>, Unit>
        {
            [DebuggerNonUserCode]
            internal ExpressionStatementFoldPair() { }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folded<Expression, Unit> eacc, Folded<Statement, Unit> sacc, ImmutableArray<Position> p)
            {
                return null;
            }

            internal static readonly ExpressionStatementFoldPair Instance = new ExpressionStatementFoldPair();
        }

        /// <summary>
        /// The argument order is reversed from the expression-then-statement classes: the statement
        /// fold comes before the expression fold. A caller must pass them in this order.
        /// </summary>
        [Serializable]
        internal sealed class StatementExpressionFold : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Statement, Unit>, Folded<Expression, Unit>, ImmutableArray<Position>, Unit>
        {
            [DebuggerNonUserCode]
            internal StatementExpressionFold() { }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folded<Statement, Unit> sacc, Folded<Expression, Unit> eacc, ImmutableArray<Position> p)
            {
                return null;
            }

            internal static readonly StatementExpressionFold Instance = new StatementExpressionFold();
        }

        /// <summary>
        /// First stage of a curried for-loop callback. It accepts the path, three expression folds
        /// and the direction, then returns a function that still needs the body's statement fold
        /// and the positions.
        /// </summary>
        [Serializable]
        internal sealed class ForLoopFold : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Expression, Unit>, Folded<Expression, Unit>, ForDirection, Folded<Expression, Unit>, FSharpFunc<Folded<Statement, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>>
        {
            [DebuggerNonUserCode]
            internal ForLoopFold() { }

            [DebuggerNonUserCode]
            public override FSharpFunc<Folded<Statement, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>> Invoke(SemanticAnalysis.NodePath ctx, Folded<Expression, Unit> e1acc, Folded<Expression, Unit> e2acc, ForDirection d, Folded<Expression, Unit> e3acc)
            {
                // Allocates a new second stage on each call, capturing this closure and the five
                // header arguments. Unlike the other callbacks, this stage is not a shared
                // singleton.
                return new ForLoopBodyFold(this, ctx, e1acc, e2acc, d, e3acc);
            }

            /// <summary>
            /// Shared first stage. All per-loop data lives in the second-stage object it creates.
            /// </summary>
            internal static readonly ForLoopFold Instance = new ForLoopFold();
        }

        /// <summary>
        /// Second stage of the for-loop callback. Its fields hold the header values captured by
        /// ForLoopFold.Invoke until the body and positions arrive.
        /// </summary>
        [Serializable]
        internal sealed class ForLoopBodyFold : OptimizedClosures.FSharpFunc<Folded<Statement, Unit>, ImmutableArray<Position>, Unit>
        {
            /// <summary>
            /// The ForLoopFold that created this stage. The field is hidden from the debugger view.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ForLoopFold Owner;
            /// <summary>
            /// Public mutable fields. They are set once by the constructor, but code with access
            /// can overwrite them before Invoke runs.
            /// </summary>
            public SemanticAnalysis.NodePath ctx;
            public Folded<Expression, Unit> FirstExpression;
            public Folded<Expression, Unit> SecondExpression;
            public ForDirection Direction;
            public Folded<Expression, Unit> ThirdExpression;

            [DebuggerNonUserCode]
            internal ForLoopBodyFold(ForLoopFold owner, SemanticAnalysis.NodePath ctx, Folded<Expression, Unit> e1acc, Folded<Expression, Unit> e2acc, ForDirection d, Folded<Expression, Unit> e3acc)
            {
                Owner = owner;
                this.ctx = ctx;
                FirstExpression = e1acc;
                SecondExpression = e2acc;
                Direction = d;
                ThirdExpression = e3acc;
            }

            /// <summary>
            /// Takes the two remaining arguments, the body fold and the positions, and returns unit
            /// without reading them or any captured field.
            /// </summary>
            public override Unit Invoke(Folded<Statement, Unit> sacc, ImmutableArray<Position> p)
            {
                return null;
            }
        }

        /// <summary>
        /// Takes two expression folds and one statement fold with positions, ignores them all and
        /// yields unit.
        /// </summary>
        [Serializable]
        internal sealed class AssignmentStatementFold : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Expression, Unit>, Folded<Expression, Unit>, Folded<Statement, Unit>, ImmutableArray<Position>, Unit>
        {
            [DebuggerNonUserCode]
            internal AssignmentStatementFold() { }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folded<Expression, Unit> e1acc, Folded<Expression, Unit> e2acc, Folded<Statement, Unit> sacc, ImmutableArray<Position> p)
            {
                return null;
            }

            internal static readonly AssignmentStatementFold Instance = new AssignmentStatementFold();
        }

        /// <summary>
        /// Another closure with the expression-then-statement signature that returns unit. It is
        /// behaviourally interchangeable with the other three such classes but remains a distinct
        /// type.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionStatementSequence : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Expression, Unit>, Folded<Statement, Unit>, ImmutableArray<Position>, Unit>
        {
            [DebuggerNonUserCode]
            internal ExpressionStatementSequence() { }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folded<Expression, Unit> eacc, Folded<Statement, Unit> sacc, ImmutableArray<Position> p)
            {
                return null;
            }

            internal static readonly ExpressionStatementSequence Instance = new ExpressionStatementSequence();
        }

        /// <summary>
        /// Callback for shapes that carry only a path and positions, with no child fold. It returns
        /// unit.
        /// </summary>
        [Serializable]
        internal sealed class PositionsNoOp : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, ImmutableArray<Position>, Unit>
        {
            [DebuggerNonUserCode]
            internal PositionsNoOp() { }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx, ImmutableArray<Position> p)
            {
                return null;
            }

            internal static readonly PositionsNoOp Instance = new PositionsNoOp();
        }

        /// <summary>
        /// Like ExpressionFoldValue, but it also accepts positions, which it ignores while passing
        /// the expression child's Result upward.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionPositionsFoldValue : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Expression, Unit>, ImmutableArray<Position>, Unit>
        {
            [DebuggerNonUserCode]
            internal ExpressionPositionsFoldValue() { }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folded<Expression, Unit> eacc, ImmutableArray<Position> p)
            {
                return eacc.Result;
            }

            internal static readonly ExpressionPositionsFoldValue Instance = new ExpressionPositionsFoldValue();
        }

        /// <summary>
        /// Same signature and behaviour as PositionsNoOp. It is a separate type with its own
        /// singleton.
        /// </summary>
        [Serializable]
        internal sealed class PositionsClear : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, ImmutableArray<Position>, Unit>
        {
            [DebuggerNonUserCode]
            internal PositionsClear() { }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx, ImmutableArray<Position> p)
            {
                return null;
            }

            internal static readonly PositionsClear Instance = new PositionsClear();
        }

        [Serializable]
        internal sealed partial class StatementPositionsFold : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Statement, Unit>, ImmutableArray<Position>, Unit>
        {
            /// <summary>
            /// The constructor takes no arguments and is internal. The class is partial and
            /// declares no static Instance in this part.
            /// </summary>
            [DebuggerNonUserCode]
            internal StatementPositionsFold() { }
        }
    }
}
