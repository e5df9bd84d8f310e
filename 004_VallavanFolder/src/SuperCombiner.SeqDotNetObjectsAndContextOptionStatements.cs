/*
 * Provides the function objects that a fold over Vallavan syntax uses as combiners. Each one takes
 * a context, the already folded results of a node's children and, in most cases, the node's
 * positions, and merges those child results into one result. Sequence combiners either pass one
 * child's items through or put property items ahead of assembly items. Option combiners return the
 * first child result that is Some, checking children in the order their parameters are declared,
 * so the leftmost hit wins. Stateless combiners are reached through a static Instance, and the
 * for-loop combiner takes its arguments in two stages: the first returns a closure that waits for
 * the body and positions.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        /// <summary>
        /// Captures a property access's combiner state, context, id, name, object reference and
        /// folded property result, so the access can later be applied to positions. Its result
        /// depends only on the captured folded property.
        /// </summary>
        [Serializable]
        internal sealed class PropertyAccessClosure<r> : FSharpFunc<
            ImmutableArray<global::Vallavan.Syntax.Position>, IEnumerable<r>
        >
        {
            /// <summary>
            /// Holds the combiner state that created this closure alongside the other captured
            /// values. It is hidden from the debugger's variable view.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public CombinerState<r> Combiner;

            public Unit ctx;
            public int id;
            public string name;
            public global::Vallavan.Syntax.ObjectReference oref;
            public Folded<
                global::Vallavan.Syntax.Property, IEnumerable<r>
            > pracc;
            /// <summary>
            /// Each argument is stored in the field of the same name without any check, so a null
            /// pracc only shows up when Invoke reads from it.
            /// </summary>
            [DebuggerNonUserCode]
            internal PropertyAccessClosure(
                CombinerState<r> combiner,
                Unit ctx,
                int id,
                string name,
                global::Vallavan.Syntax.ObjectReference oref,
                Folded<
                    global::Vallavan.Syntax.Property, IEnumerable<r>
                > pracc
            )
            {
                this.Combiner = combiner;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.oref = oref;
                this.pracc = pracc;
            }
            /// <summary>
            /// Returns the captured property sequence for any positions passed. The same enumerable
            /// reference comes back on every call, so callers share it rather than getting a fresh
            /// sequence.
            /// </summary>
            public override IEnumerable<r> Invoke(ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                return this.pracc.ResultValue;
            }
        }
        /// <summary>
        /// Takes all four curried arguments in one call and returns the folded property's sequence.
        /// Context, name and positions do not affect the result, and the type has no fields, so the
        /// shared Instance serves every caller.
        /// </summary>
        [Serializable]
        internal sealed class PropertyAccessSelector<r> : OptimizedClosures.FSharpFunc<
            Unit, string,
            Folded<
                global::Vallavan.Syntax.Property, IEnumerable<r>
            >,
            ImmutableArray<global::Vallavan.Syntax.Position>, IEnumerable<r>
        >
        {
            [DebuggerNonUserCode]
            internal PropertyAccessSelector() { }
            public override IEnumerable<r> Invoke(
                Unit ctx, string name,
                Folded<
                    global::Vallavan.Syntax.Property, IEnumerable<r>
                > pracc,
                ImmutableArray<global::Vallavan.Syntax.Position> p
            )
            {
                return pracc.ResultValue;
            }
            /// <summary>
            /// A static field in a generic class is separate for each closed type, so every
            /// distinct r gets its own shared instance.
            /// </summary>
            internal static readonly PropertyAccessSelector<r> Instance = new PropertyAccessSelector<r>();
        }
        /// <summary>
        /// Combines the folded items of a property with those of an assembly into one sequence for
        /// the parent node.
        /// </summary>
        [Serializable]
        internal sealed class PropertyAndAssemblyAppender<r> : OptimizedClosures.FSharpFunc<
            Unit,
            Folded<
                global::Vallavan.Syntax.Property, IEnumerable<r>
            >,
            Folded<
                global::Vallavan.Syntax.DotNetAssembly, IEnumerable<r>
            >,
            IEnumerable<r>
        >
        {
            [DebuggerNonUserCode]
            internal PropertyAndAssemblyAppender() { }
            public override IEnumerable<r> Invoke(
                Unit ctx,
                Folded<
                    global::Vallavan.Syntax.Property, IEnumerable<r>
                > pacc,
                Folded<
                    global::Vallavan.Syntax.DotNetAssembly, IEnumerable<r>
                > dnaacc
            )
            {
                // Seq.append is lazy, so neither sequence is enumerated here. Enumerating the
                // result yields every property item before any assembly item: property items a, b
                // and assembly item c come out as a, b, c.
                return SeqModule.Append<r>(pacc.ResultValue, dnaacc.ResultValue);
            }
            internal static readonly PropertyAndAssemblyAppender<r> Instance = new PropertyAndAssemblyAppender<r>();
        }
        /// <summary>
        /// For a folded property-and-assembly pair, returns the pair's sequence unchanged. Context,
        /// name and positions play no part in the result.
        /// </summary>
        [Serializable]
        internal sealed class TupleAccessSelector<r> : OptimizedClosures.FSharpFunc<
            Unit, string,
            Folded<
                Tuple<
                    global::Vallavan.Syntax.Property,
                    global::Vallavan.Syntax.DotNetAssembly
                >,
                IEnumerable<r>
            >,
            ImmutableArray<global::Vallavan.Syntax.Position>,
            IEnumerable<r>
        >
        {
            [DebuggerNonUserCode]
            internal TupleAccessSelector() { }
            public override IEnumerable<r> Invoke(
                Unit ctx, string name,
                Folded<
                    Tuple<
                        global::Vallavan.Syntax.Property,
                        global::Vallavan.Syntax.DotNetAssembly
                    >,
                    IEnumerable<r>
                > bacc,
                ImmutableArray<global::Vallavan.Syntax.Position> p
            )
            {
                return bacc.ResultValue;
            }
            internal static readonly TupleAccessSelector<r> Instance = new TupleAccessSelector<r>();
        }
        /// <summary>
        /// Joins the option results of two statements by left-biased choice: the first statement's
        /// value outranks the second's.
        /// </summary>
        [Serializable]
        internal sealed class StatementFirstSome<c, r> : OptimizedClosures.FSharpFunc<
            c,
            Folded<global::Vallavan.Syntax.Statement, FSharpOption<r>>,
            Folded<global::Vallavan.Syntax.Statement, FSharpOption<r>>,
            ImmutableArray<global::Vallavan.Syntax.Position>,
            FSharpOption<r>
        >
        {
            [DebuggerNonUserCode]
            internal StatementFirstSome() { }
            public override FSharpOption<r> Invoke(
                c ctx,
                Folded<global::Vallavan.Syntax.Statement, FSharpOption<r>> s1acc,
                Folded<global::Vallavan.Syntax.Statement, FSharpOption<r>> s2acc,
                ImmutableArray<global::Vallavan.Syntax.Position> p
            )
            {
                // Both results are read before the choice is made, first statement then second,
                // even when the first already holds a value.
                FSharpOption<r> first = s1acc.ResultValue;
                FSharpOption<r> second = s2acc.ResultValue;
                // F# represents None as null, so this keeps the first Some and otherwise falls
                // back to the second. Some x with Some y gives Some x, None with Some y gives Some
                // y, and None with None gives None.
                return first != null ? first : second;
            }
            internal static readonly StatementFirstSome<c, r> Instance = new StatementFirstSome<c, r>();
        }
        /// <summary>
        /// A one-argument function that returns the option given at construction, whatever context
        /// it receives. Every call yields the same reference, and a null initial means every call
        /// yields None.
        /// </summary>
        [Serializable]
        internal sealed class ConstantOptionFunction<c, r> : FSharpFunc<
            c, FSharpOption<r>
        >
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<r> initial;
            [DebuggerNonUserCode]
            internal ConstantOptionFunction(FSharpOption<r> initial) { this.initial = initial; }
            public override FSharpOption<r> Invoke(c ctx) { return this.initial; }
        }
        /// <summary>
        /// Passes a single statement child's option result straight through, so the node reports
        /// whatever its one statement produced. Context and positions are not consulted.
        /// </summary>
        [Serializable]
        internal sealed class StatementSelector3<c, r> : OptimizedClosures.FSharpFunc<
            c,
            Folded<global::Vallavan.Syntax.Statement, FSharpOption<r>>,
            ImmutableArray<global::Vallavan.Syntax.Position>,
            FSharpOption<r>
        >
        {
            [DebuggerNonUserCode]
            internal StatementSelector3() { }
            public override FSharpOption<r> Invoke(
                c ctx,
                Folded<global::Vallavan.Syntax.Statement, FSharpOption<r>> sacc,
                ImmutableArray<global::Vallavan.Syntax.Position> p
            )
            {
                return sacc.ResultValue;
            }
            internal static readonly StatementSelector3<c, r> Instance = new StatementSelector3<c, r>();
        }
        /// <summary>
        /// Builds an assignment's option result from its target expression and its value
        /// expression. The assignment operator is not examined, so every AssignOperator value
        /// combines the same way.
        /// </summary>
        [Serializable]
        internal sealed class AssignFirstSome<c, r> : OptimizedClosures.FSharpFunc<
            c,
            Folded<global::Vallavan.Syntax.Expression, FSharpOption<r>>,
            global::Vallavan.Syntax.AssignOperator,
            Folded<global::Vallavan.Syntax.Expression, FSharpOption<r>>,
            ImmutableArray<global::Vallavan.Syntax.Position>,
            FSharpOption<r>
        >
        {
            [DebuggerNonUserCode]
            internal AssignFirstSome() { }
            public override FSharpOption<r> Invoke(
                c ctx,
                Folded<global::Vallavan.Syntax.Expression, FSharpOption<r>> e1acc,
                global::Vallavan.Syntax.AssignOperator op,
                Folded<global::Vallavan.Syntax.Expression, FSharpOption<r>> e2acc,
                ImmutableArray<global::Vallavan.Syntax.Position> p
            )
            {
                // Both sides are read left to right before the choice. A Some from the left
                // expression hides any Some from the right one.
                FSharpOption<r> first = e1acc.ResultValue;
                FSharpOption<r> second = e2acc.ResultValue;
                return first != null ? first : second;
            }
            internal static readonly AssignFirstSome<c, r> Instance = new AssignFirstSome<c, r>();
        }
        /// <summary>
        /// The two-argument form with no positions. It returns the single expression child's option
        /// result unchanged.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionSelector4<c, r> : OptimizedClosures.FSharpFunc<
            c,
            Folded<global::Vallavan.Syntax.Expression, FSharpOption<r>>,
            FSharpOption<r>
        >
        {
            [DebuggerNonUserCode]
            internal ExpressionSelector4() { }
            public override FSharpOption<r> Invoke(
                c ctx,
                Folded<global::Vallavan.Syntax.Expression, FSharpOption<r>> eacc
            )
            {
                return eacc.ResultValue;
            }
            internal static readonly ExpressionSelector4<c, r> Instance = new ExpressionSelector4<c, r>();
        }
        /// <summary>
        /// Makes a three-way choice for an if node, in the order condition, then-branch,
        /// else-branch.
        /// </summary>
        [Serializable]
        internal sealed class IfFirstSome<c, r> : OptimizedClosures.FSharpFunc<
            c,
            Folded<global::Vallavan.Syntax.Expression, FSharpOption<r>>,
            Folded<global::Vallavan.Syntax.Statement, FSharpOption<r>>,
            Folded<global::Vallavan.Syntax.Statement, FSharpOption<r>>,
            ImmutableArray<global::Vallavan.Syntax.Position>,
            FSharpOption<r>
        >
        {
            [DebuggerNonUserCode]
            internal IfFirstSome() { }
            public override FSharpOption<r> Invoke(
                c ctx,
                Folded<global::Vallavan.Syntax.Expression, FSharpOption<r>> eacc,
                Folded<global::Vallavan.Syntax.Statement, FSharpOption<r>> s1acc,
                Folded<global::Vallavan.Syntax.Statement, FSharpOption<r>> s2acc,
                ImmutableArray<global::Vallavan.Syntax.Position> p
            )
            {
                FSharpOption<r> condition = eacc.ResultValue;
                FSharpOption<r> thenBranch = s1acc.ResultValue;
                // Applying the pairwise choice twice is the same as taking the first Some of
                // three. With condition None, then-branch Some a and else-branch Some b, the
                // result is Some a; if all three are None, the result is None.
                FSharpOption<r> first = condition != null ? condition : thenBranch;
                // The else-branch is read after the first choice but whatever that choice was, so
                // all three child results are read on every call.
                FSharpOption<r> elseBranch = s2acc.ResultValue;
                return first != null ? first : elseBranch;
            }
            internal static readonly IfFirstSome<c, r> Instance = new IfFirstSome<c, r>();
        }
        /// <summary>
        /// Puts an expression child ahead of a statement child: the expression's Some wins, and the
        /// statement's result is used only when the expression gives None.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionThenStatementFirstSome<c, r> : OptimizedClosures.FSharpFunc<
            c,
            Folded<global::Vallavan.Syntax.Expression, FSharpOption<r>>,
            Folded<global::Vallavan.Syntax.Statement, FSharpOption<r>>,
            ImmutableArray<global::Vallavan.Syntax.Position>,
            FSharpOption<r>
        >
        {
            [DebuggerNonUserCode]
            internal ExpressionThenStatementFirstSome() { }
            public override FSharpOption<r> Invoke(
                c ctx,
                Folded<global::Vallavan.Syntax.Expression, FSharpOption<r>> eacc,
                Folded<global::Vallavan.Syntax.Statement, FSharpOption<r>> sacc,
                ImmutableArray<global::Vallavan.Syntax.Position> p
            )
            {
                FSharpOption<r> first = eacc.ResultValue;
                FSharpOption<r> second = sacc.ResultValue;
                return first != null ? first : second;
            }
            internal static readonly ExpressionThenStatementFirstSome<c, r> Instance = new ExpressionThenStatementFirstSome<c, r>();
        }
        /// <summary>
        /// Chooses among a case node's selector expression, its folded cases and its else part, in
        /// that order.
        /// </summary>
        [Serializable]
        internal sealed class CaseFirstSome<c, r> : OptimizedClosures.FSharpFunc<
            c,
            Folded<global::Vallavan.Syntax.Expression, FSharpOption<r>>,
            Folded<global::Vallavan.Syntax.Case, FSharpOption<r>>,
            Folded<global::Vallavan.Syntax.CaseElse, FSharpOption<r>>,
            ImmutableArray<global::Vallavan.Syntax.Position>,
            FSharpOption<r>
        >
        {
            [DebuggerNonUserCode]
            internal CaseFirstSome() { }
            public override FSharpOption<r> Invoke(
                c ctx,
                Folded<global::Vallavan.Syntax.Expression, FSharpOption<r>> eacc,
                Folded<global::Vallavan.Syntax.Case, FSharpOption<r>> cacc,
                Folded<global::Vallavan.Syntax.CaseElse, FSharpOption<r>> ceacc,
                ImmutableArray<global::Vallavan.Syntax.Position> p
            )
            {
                FSharpOption<r> selector = eacc.ResultValue;
                FSharpOption<r> cases = cacc.ResultValue;
                // With selector None, cases None and else Some z, the result is Some z. A Some
                // from the selector hides both the cases and the else part, although all three are
                // still read.
                FSharpOption<r> first = selector != null ? selector : cases;
                FSharpOption<r> caseElse = ceacc.ResultValue;
                return first != null ? first : caseElse;
            }
            internal static readonly CaseFirstSome<c, r> Instance = new CaseFirstSome<c, r>();
        }
        /// <summary>
        /// Joins the results of two folded cases: the first case's Some outranks the second's, and
        /// None comes back only when both are None.
        /// </summary>
        [Serializable]
        internal sealed class CasePairFirstSome<c, r> : OptimizedClosures.FSharpFunc<
            c,
            Folded<global::Vallavan.Syntax.Case, FSharpOption<r>>,
            Folded<global::Vallavan.Syntax.Case, FSharpOption<r>>,
            ImmutableArray<global::Vallavan.Syntax.Position>,
            FSharpOption<r>
        >
        {
            [DebuggerNonUserCode]
            internal CasePairFirstSome() { }
            public override FSharpOption<r> Invoke(
                c ctx,
                Folded<global::Vallavan.Syntax.Case, FSharpOption<r>> c1acc,
                Folded<global::Vallavan.Syntax.Case, FSharpOption<r>> c2acc,
                ImmutableArray<global::Vallavan.Syntax.Position> p
            )
            {
                FSharpOption<r> first = c1acc.ResultValue;
                FSharpOption<r> second = c2acc.ResultValue;
                return first != null ? first : second;
            }
            internal static readonly CasePairFirstSome<c, r> Instance = new CasePairFirstSome<c, r>();
        }
        /// <summary>
        /// Behaves exactly like ConstantOptionFunction: it returns the stored option for any
        /// context, and a null initial yields None.
        /// </summary>
        [Serializable]
        internal sealed class ConstantOptionClosure<c, r> : FSharpFunc<
            c, FSharpOption<r>
        >
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<r> initial;
            [DebuggerNonUserCode]
            internal ConstantOptionClosure(FSharpOption<r> initial) { this.initial = initial; }
            public override FSharpOption<r> Invoke(c ctx) { return this.initial; }
        }
        /// <summary>
        /// Gives the expression child priority over the statement child. It matches
        /// ExpressionThenStatementFirstSome in behavior but has its own static Instance.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionOrStatementFirstSome<c, r> : OptimizedClosures.FSharpFunc<
            c,
            Folded<global::Vallavan.Syntax.Expression, FSharpOption<r>>,
            Folded<global::Vallavan.Syntax.Statement, FSharpOption<r>>,
            ImmutableArray<global::Vallavan.Syntax.Position>,
            FSharpOption<r>
        >
        {
            [DebuggerNonUserCode]
            internal ExpressionOrStatementFirstSome() { }
            public override FSharpOption<r> Invoke(
                c ctx,
                Folded<global::Vallavan.Syntax.Expression, FSharpOption<r>> eacc,
                Folded<global::Vallavan.Syntax.Statement, FSharpOption<r>> sacc,
                ImmutableArray<global::Vallavan.Syntax.Position> p
            )
            {
                FSharpOption<r> first = eacc.ResultValue;
                FSharpOption<r> second = sacc.ResultValue;
                return first != null ? first : second;
            }
            internal static readonly ExpressionOrStatementFirstSome<c, r> Instance = new ExpressionOrStatementFirstSome<c, r>();
        }
        /// <summary>
        /// Behaves exactly like ConstantOptionFunction and ConstantOptionClosure: it returns the
        /// option it was built with and never looks at the context.
        /// </summary>
        [Serializable]
        internal sealed class ConstantOptionThunk<c, r> : FSharpFunc<
            c, FSharpOption<r>
        >
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<r> initial;
            [DebuggerNonUserCode]
            internal ConstantOptionThunk(FSharpOption<r> initial) { this.initial = initial; }
            public override FSharpOption<r> Invoke(c ctx) { return this.initial; }
        }
        /// <summary>
        /// Returns the single statement child's option result unchanged. Context and positions do
        /// not affect it, as in StatementSelector3.
        /// </summary>
        [Serializable]
        internal sealed class StatementOptionAccessor<c, r> : OptimizedClosures.FSharpFunc<
            c,
            Folded<global::Vallavan.Syntax.Statement, FSharpOption<r>>,
            ImmutableArray<global::Vallavan.Syntax.Position>,
            FSharpOption<r>
        >
        {
            [DebuggerNonUserCode]
            internal StatementOptionAccessor() { }
            public override FSharpOption<r> Invoke(
                c ctx,
                Folded<global::Vallavan.Syntax.Statement, FSharpOption<r>> sacc,
                ImmutableArray<global::Vallavan.Syntax.Position> p
            )
            {
                return sacc.ResultValue;
            }
            internal static readonly StatementOptionAccessor<c, r> Instance = new StatementOptionAccessor<c, r>();
        }
        /// <summary>
        /// Again gives the expression child priority over the statement child: the statement's
        /// result is used only when the expression yields None.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionOrStatementFirst<c, r> : OptimizedClosures.FSharpFunc<
            c,
            Folded<global::Vallavan.Syntax.Expression, FSharpOption<r>>,
            Folded<global::Vallavan.Syntax.Statement, FSharpOption<r>>,
            ImmutableArray<global::Vallavan.Syntax.Position>,
            FSharpOption<r>
        >
        {
            [DebuggerNonUserCode]
            internal ExpressionOrStatementFirst() { }
            public override FSharpOption<r> Invoke(
                c ctx,
                Folded<global::Vallavan.Syntax.Expression, FSharpOption<r>> eacc,
                Folded<global::Vallavan.Syntax.Statement, FSharpOption<r>> sacc,
                ImmutableArray<global::Vallavan.Syntax.Position> p
            )
            {
                FSharpOption<r> first = eacc.ResultValue;
                FSharpOption<r> second = sacc.ResultValue;
                return first != null ? first : second;
            }
            internal static readonly ExpressionOrStatementFirst<c, r> Instance = new ExpressionOrStatementFirst<c, r>();
        }
        /// <summary>
        /// Reverses the usual order, so here the statement outranks the expression. With statement
        /// Some s and expression Some e the result is Some s, whereas ExpressionOrStatementFirst
        /// would give Some e.
        /// </summary>
        [Serializable]
        internal sealed class StatementOrExpressionFirst<c, r> : OptimizedClosures.FSharpFunc<
            c,
            Folded<global::Vallavan.Syntax.Statement, FSharpOption<r>>,
            Folded<global::Vallavan.Syntax.Expression, FSharpOption<r>>,
            ImmutableArray<global::Vallavan.Syntax.Position>,
            FSharpOption<r>
        >
        {
            [DebuggerNonUserCode]
            internal StatementOrExpressionFirst() { }
            public override FSharpOption<r> Invoke(
                c ctx,
                Folded<global::Vallavan.Syntax.Statement, FSharpOption<r>> sacc,
                Folded<global::Vallavan.Syntax.Expression, FSharpOption<r>> eacc,
                ImmutableArray<global::Vallavan.Syntax.Position> p
            )
            {
                FSharpOption<r> first = sacc.ResultValue;
                FSharpOption<r> second = eacc.ResultValue;
                return first != null ? first : second;
            }
            internal static readonly StatementOrExpressionFirst<c, r> Instance = new StatementOrExpressionFirst<c, r>();
        }
        /// <summary>
        /// Takes the first five arguments of the for-loop combiner: context, start, limit,
        /// direction and step. It returns a ForLoopFoldClosure that still needs the folded body and
        /// the positions to produce the option result.
        /// </summary>
        [Serializable]
        internal sealed class ForLoopPartialApplier<c, r> : OptimizedClosures.FSharpFunc<
            c,
            Folded<global::Vallavan.Syntax.Expression, FSharpOption<r>>,
            Folded<global::Vallavan.Syntax.Expression, FSharpOption<r>>,
            global::Vallavan.Syntax.ForDirection,
            Folded<global::Vallavan.Syntax.Expression, FSharpOption<r>>,
            FSharpFunc<
                Folded<global::Vallavan.Syntax.Statement, FSharpOption<r>>,
                FSharpFunc<
                    ImmutableArray<global::Vallavan.Syntax.Position>,
                    FSharpOption<r>
                >
            >
        >
        {
            [DebuggerNonUserCode]
            internal ForLoopPartialApplier() { }
            [DebuggerNonUserCode]
            public override FSharpFunc<
                Folded<global::Vallavan.Syntax.Statement, FSharpOption<r>>,
                FSharpFunc<
                    ImmutableArray<global::Vallavan.Syntax.Position>,
                    FSharpOption<r>
                >
            > Invoke(
                c ctx,
                Folded<global::Vallavan.Syntax.Expression, FSharpOption<r>> e1acc,
                Folded<global::Vallavan.Syntax.Expression, FSharpOption<r>> e2acc,
                global::Vallavan.Syntax.ForDirection d,
                Folded<global::Vallavan.Syntax.Expression, FSharpOption<r>> e3acc
            )
            {
                // Creates a new closure on every call, capturing this applier and the five
                // arguments. No folded result is read until the returned closure is invoked.
                return new ForLoopFoldClosure<c, r>(this, ctx, e1acc, e2acc, d, e3acc);
            }
            internal static readonly ForLoopPartialApplier<c, r> Instance = new ForLoopPartialApplier<c, r>();
        }
        /// <summary>
        /// The second stage of the for-loop combiner. It holds the header values captured by
        /// ForLoopPartialApplier and finishes the choice once the body and positions arrive.
        /// </summary>
        [Serializable]
        internal sealed class ForLoopFoldClosure<c, r> : OptimizedClosures.FSharpFunc<
            Folded<global::Vallavan.Syntax.Statement, FSharpOption<r>>,
            ImmutableArray<global::Vallavan.Syntax.Position>,
            FSharpOption<r>
        >
        {
            /// <summary>
            /// The applier that built this closure. It is hidden from the debugger view and is not
            /// read by Invoke.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ForLoopPartialApplier<c, r> Factory;

            public c ctx;
            public Folded<
                global::Vallavan.Syntax.Expression, FSharpOption<r>
            > e1acc;
            public Folded<
                global::Vallavan.Syntax.Expression, FSharpOption<r>
            > e2acc;
            /// <summary>
            /// The loop direction captured with the header. Invoke does not consult it, so every
            /// ForDirection value produces the same combination.
            /// </summary>
            public global::Vallavan.Syntax.ForDirection d;
            public Folded<
                global::Vallavan.Syntax.Expression, FSharpOption<r>
            > e3acc;
            [DebuggerNonUserCode]
            internal ForLoopFoldClosure(
                ForLoopPartialApplier<c, r> factory,
                c ctx,
                Folded<
                    global::Vallavan.Syntax.Expression, FSharpOption<r>
                > e1acc,
                Folded<
                    global::Vallavan.Syntax.Expression, FSharpOption<r>
                > e2acc,
                global::Vallavan.Syntax.ForDirection d,
                Folded<
                    global::Vallavan.Syntax.Expression, FSharpOption<r>
                > e3acc
            )
            {
                this.Factory = factory;
                this.ctx = ctx;
                this.e1acc = e1acc;
                this.e2acc = e2acc;
                this.d = d;
                this.e3acc = e3acc;
            }
            public override FSharpOption<r> Invoke(
                Folded<global::Vallavan.Syntax.Statement, FSharpOption<r>> sacc,
                ImmutableArray<global::Vallavan.Syntax.Position> p
            )
            {
                // Checks in the order start, limit, step, then body, so any header expression
                // outranks the body. With start None, limit None, step Some s and body Some b, the
                // result is Some s.
                FSharpOption<r> start = this.e1acc.ResultValue;
                FSharpOption<r> limit = this.e2acc.ResultValue;
                FSharpOption<r> header = start != null ? start : limit;
                FSharpOption<r> step = this.e3acc.ResultValue;
                FSharpOption<r> first = header != null ? header : step;
                // The body result is read after the header choice is settled but whatever it was,
                // so all four folded results are read on every invocation.
                FSharpOption<r> body = sacc.ResultValue;
                return first != null ? first : body;
            }
        }
        /// <summary>
        /// Chooses among two expressions and then a statement, with the left expression first. With
        /// left None, right Some r and body Some b, the result is Some r; if all three are None,
        /// the result is None.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionPairFirstSome<c, r> : OptimizedClosures.FSharpFunc<
            c,
            Folded<global::Vallavan.Syntax.Expression, FSharpOption<r>>,
            Folded<global::Vallavan.Syntax.Expression, FSharpOption<r>>,
            Folded<global::Vallavan.Syntax.Statement, FSharpOption<r>>,
            ImmutableArray<global::Vallavan.Syntax.Position>,
            FSharpOption<r>
        >
        {
            [DebuggerNonUserCode]
            internal ExpressionPairFirstSome() { }
            public override FSharpOption<r> Invoke(
                c ctx,
                Folded<global::Vallavan.Syntax.Expression, FSharpOption<r>> e1acc,
                Folded<global::Vallavan.Syntax.Expression, FSharpOption<r>> e2acc,
                Folded<global::Vallavan.Syntax.Statement, FSharpOption<r>> sacc,
                ImmutableArray<global::Vallavan.Syntax.Position> p
            )
            {
                FSharpOption<r> left = e1acc.ResultValue;
                FSharpOption<r> right = e2acc.ResultValue;
                FSharpOption<r> first = left != null ? left : right;
                FSharpOption<r> body = sacc.ResultValue;
                return first != null ? first : body;
            }
            internal static readonly ExpressionPairFirstSome<c, r> Instance = new ExpressionPairFirstSome<c, r>();
        }
    }
}
