/*
 * Supplies the function objects that a fold over the syntax tree calls when it combines the
 * results already computed for a node's children, each held in a Folded wrapper and read through
 * ResultValue. Option-valued combiners hand on one child's FSharpOption<r>, or pick the first Some
 * of two. Sequence-valued combiners join their children's IEnumerable<r> results with Seq.append,
 * in argument order. Combiners without arguments share one static Instance per generic
 * instantiation, while the factories capture their arguments in a new closure that returns the
 * result later. No Invoke here reads the context or the positions array, so results depend only on
 * the accumulators passed in.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        internal sealed partial class EnumInterfaceFoldContinuation<c,r> : FSharpFunc<ImmutableArray<Position>,FSharpOption<r>>
        {
            /// <summary>
            /// Keeps the constructor arguments in fields so that a later call can answer from them.
            /// Only bacc is read again, by Invoke; the context, id, name and interface list are
            /// stored but do not affect the result.
            /// </summary>
            [DebuggerNonUserCode]
            internal EnumInterfaceFoldContinuation(EnumInterfaceFoldFactory<c,r> factory, c ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folded<Tuple<Property,EnumValue>,FSharpOption<r>> bacc)
            {
                Factory = factory;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.interfaces = interfaces;
                this.bacc = bacc;
            }

            /// <summary>
            /// Ignores the positions and returns the accumulated enum-interface result, so a None
            /// from the body stays None here.
            /// </summary>
            public override FSharpOption<r> Invoke(ImmutableArray<Position> p)
            {
                return bacc.ResultValue;
            }
        }

        /// <summary>
        /// Curried F# function of five arguments that builds a one-argument closure. As an
        /// OptimizedClosures subclass it can be applied to all five arguments in one Invoke call;
        /// F# code that applies it one argument at a time goes through the base class's
        /// partial-application path, which ends in this same Invoke.
        /// </summary>
        [Serializable]
        internal sealed class ObjectAccumulatorFactory<c,r> : OptimizedClosures.FSharpFunc<c,int,string,ObjectReference,Folded<Tuple<Property,EnumValue>,FSharpOption<r>>,FSharpFunc<ImmutableArray<Position>,FSharpOption<r>>>
        {
            [DebuggerNonUserCode]
            internal ObjectAccumulatorFactory()
            {
            }

            /// <summary>
            /// Returns an ObjectAccumulatorResult holding all five arguments; nothing is evaluated
            /// until that closure is called with positions.
            /// </summary>
            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Position>,FSharpOption<r>> Invoke(c ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property,EnumValue>,FSharpOption<r>> bacc)
            {
                return new ObjectAccumulatorResult<c,r>(this, ctx, id, name, oref, bacc);
            }

            /// <summary>
            /// Shared by every caller with the same c and r; the type holds no per-call state, so
            /// one object serves all folds.
            /// </summary>
            internal static readonly ObjectAccumulatorFactory<c,r> Instance;

            /// <summary>
            /// Static constructor; the runtime runs it once per closed generic type before Instance
            /// is first read, so Instance is never null when used.
            /// </summary>
            static ObjectAccumulatorFactory()
            {
                Instance = new ObjectAccumulatorFactory<c, r>();
            }
        }

        /// <summary>
        /// Closure made by ObjectAccumulatorFactory; each field is one captured argument, kept
        /// exactly as passed.
        /// </summary>
        [Serializable]
        internal sealed class ObjectAccumulatorResult<c,r> : FSharpFunc<ImmutableArray<Position>,FSharpOption<r>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ObjectAccumulatorFactory<c,r> Factory;

            public c ctx;

            public int id;

            public string name;

            public ObjectReference oref;

            /// <summary>
            /// Folded result of the body of the object; it is the only captured value that Invoke
            /// reads.
            /// </summary>
            public Folded<Tuple<Property,EnumValue>,FSharpOption<r>> bacc;

            [DebuggerNonUserCode]
            internal ObjectAccumulatorResult(ObjectAccumulatorFactory<c,r> factory, c ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property,EnumValue>,FSharpOption<r>> bacc)
            {
                Factory = factory;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.oref = oref;
                this.bacc = bacc;
            }

            /// <summary>
            /// Returns the captured body result and ignores both the positions and the other
            /// captured values, so two closures with the same bacc give equal answers.
            /// </summary>
            public override FSharpOption<r> Invoke(ImmutableArray<Position> p)
            {
                return bacc.ResultValue;
            }
        }

        /// <summary>
        /// Combiner for a named node with one folded property child: it forwards that child's
        /// option result unchanged.
        /// </summary>
        [Serializable]
        internal sealed class PropertyAccumulatorSelector3<c,r> : OptimizedClosures.FSharpFunc<c,string,Folded<Property,FSharpOption<r>>,ImmutableArray<Position>,FSharpOption<r>>
        {
            [DebuggerNonUserCode]
            internal PropertyAccumulatorSelector3()
            {
            }

            public override FSharpOption<r> Invoke(c ctx, string name, Folded<Property,FSharpOption<r>> pracc, ImmutableArray<Position> p)
            {
                return pracc.ResultValue;
            }

            internal static readonly PropertyAccumulatorSelector3<c,r> Instance;

            static PropertyAccumulatorSelector3()
            {
                Instance = new PropertyAccumulatorSelector3<c, r>();
            }
        }

        /// <summary>
        /// Same forwarding as PropertyAccumulatorSelector3, for nodes that also carry an
        /// ObjectReference; the reference is accepted but not used.
        /// </summary>
        [Serializable]
        internal sealed class PropertyObjectAccumulatorSelector2<c,r> : OptimizedClosures.FSharpFunc<c,string,ObjectReference,Folded<Property,FSharpOption<r>>,ImmutableArray<Position>,FSharpOption<r>>
        {
            [DebuggerNonUserCode]
            internal PropertyObjectAccumulatorSelector2()
            {
            }

            public override FSharpOption<r> Invoke(c ctx, string name, ObjectReference oref, Folded<Property,FSharpOption<r>> pracc, ImmutableArray<Position> p)
            {
                return pracc.ResultValue;
            }

            internal static readonly PropertyObjectAccumulatorSelector2<c,r> Instance;

            static PropertyObjectAccumulatorSelector2()
            {
                Instance = new PropertyObjectAccumulatorSelector2<c, r>();
            }
        }

        /// <summary>
        /// Forwards the property result for nodes that carry an integer id and a name; neither
        /// changes the returned option.
        /// </summary>
        [Serializable]
        internal sealed class PropertyIdAccumulatorSelector2<c,r> : OptimizedClosures.FSharpFunc<c,int,string,Folded<Property,FSharpOption<r>>,ImmutableArray<Position>,FSharpOption<r>>
        {
            [DebuggerNonUserCode]
            internal PropertyIdAccumulatorSelector2()
            {
            }

            public override FSharpOption<r> Invoke(c ctx, int id, string name, Folded<Property,FSharpOption<r>> pracc, ImmutableArray<Position> p)
            {
                return pracc.ResultValue;
            }

            internal static readonly PropertyIdAccumulatorSelector2<c,r> Instance;

            static PropertyIdAccumulatorSelector2()
            {
                Instance = new PropertyIdAccumulatorSelector2<c, r>();
            }
        }

        /// <summary>
        /// Factory like ObjectAccumulatorFactory, but the captured accumulator folds a single
        /// Property instead of a property and enum value pair; the closure it returns waits for
        /// positions.
        /// </summary>
        [Serializable]
        internal sealed class PropertyIdObjectAccumulatorFactory<c,r> : OptimizedClosures.FSharpFunc<c,int,string,ObjectReference,Folded<Property,FSharpOption<r>>,FSharpFunc<ImmutableArray<Position>,FSharpOption<r>>>
        {
            [DebuggerNonUserCode]
            internal PropertyIdObjectAccumulatorFactory()
            {
            }

            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Position>,FSharpOption<r>> Invoke(c ctx, int id, string name, ObjectReference oref, Folded<Property,FSharpOption<r>> pracc)
            {
                // A new closure is created on every call, so results built from different
                // arguments never share captured state.
                return new PropertyIdObjectAccumulatorResult<c,r>(this, ctx, id, name, oref, pracc);
            }

            internal static readonly PropertyIdObjectAccumulatorFactory<c,r> Instance;

            static PropertyIdObjectAccumulatorFactory()
            {
                Instance = new PropertyIdObjectAccumulatorFactory<c, r>();
            }
        }

        /// <summary>
        /// Closure returned by PropertyIdObjectAccumulatorFactory; calling it with any positions
        /// yields pracc.ResultValue.
        /// </summary>
        [Serializable]
        internal sealed class PropertyIdObjectAccumulatorResult<c,r> : FSharpFunc<ImmutableArray<Position>,FSharpOption<r>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PropertyIdObjectAccumulatorFactory<c,r> Factory;

            public c ctx;

            public int id;

            public string name;

            public ObjectReference oref;

            /// <summary>
            /// Folded property result captured at creation and returned by every Invoke of this
            /// closure.
            /// </summary>
            public Folded<Property,FSharpOption<r>> pracc;

            [DebuggerNonUserCode]
            internal PropertyIdObjectAccumulatorResult(PropertyIdObjectAccumulatorFactory<c,r> factory, c ctx, int id, string name, ObjectReference oref, Folded<Property,FSharpOption<r>> pracc)
            {
                Factory = factory;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.oref = oref;
                this.pracc = pracc;
            }

            public override FSharpOption<r> Invoke(ImmutableArray<Position> p)
            {
                return pracc.ResultValue;
            }
        }

        /// <summary>
        /// Forwards the folded property result of a named node; the name and positions play no
        /// part.
        /// </summary>
        [Serializable]
        internal sealed class PropertyNameAccumulatorSelector<c,r> : OptimizedClosures.FSharpFunc<c,string,Folded<Property,FSharpOption<r>>,ImmutableArray<Position>,FSharpOption<r>>
        {
            [DebuggerNonUserCode]
            internal PropertyNameAccumulatorSelector()
            {
            }

            public override FSharpOption<r> Invoke(c ctx, string name, Folded<Property,FSharpOption<r>> pracc, ImmutableArray<Position> p)
            {
                return pracc.ResultValue;
            }

            internal static readonly PropertyNameAccumulatorSelector<c,r> Instance;

            static PropertyNameAccumulatorSelector()
            {
                Instance = new PropertyNameAccumulatorSelector<c, r>();
            }
        }

        /// <summary>
        /// Chooses between a property result and an assembly result, giving the property result
        /// priority.
        /// </summary>
        [Serializable]
        internal sealed class AccumulatorChoice<c,r> : OptimizedClosures.FSharpFunc<c,Folded<Property,FSharpOption<r>>,Folded<DotNetAssembly,FSharpOption<r>>,FSharpOption<r>>
        {
            [DebuggerNonUserCode]
            internal AccumulatorChoice()
            {
            }

            public override FSharpOption<r> Invoke(c ctx, Folded<Property,FSharpOption<r>> pacc, Folded<DotNetAssembly,FSharpOption<r>> dnaacc)
            {
                // Both child results are read before the choice, so the assembly accumulator's
                // ResultValue is accessed even when the property result wins.
                FSharpOption<r> propertyResult;
                FSharpOption<r> assemblyResult;
                propertyResult = pacc.ResultValue;
                assemblyResult = dnaacc.ResultValue;
                // An F# option None is represented as null, so this test means the property result
                // is Some. Example: Some 3 and Some 7 gives Some 3, None and Some 7 gives Some 7,
                // and None and None gives None.
                if ((object)propertyResult != null)
                {
                    return propertyResult;
                }
                return assemblyResult;
            }

            internal static readonly AccumulatorChoice<c,r> Instance;

            static AccumulatorChoice()
            {
                Instance = new AccumulatorChoice<c, r>();
            }
        }

        /// <summary>
        /// Forwards the result folded over a property paired with an assembly, for a named node.
        /// </summary>
        [Serializable]
        internal sealed class TupleAccumulatorSelector<c,r> : OptimizedClosures.FSharpFunc<c,string,Folded<Tuple<Property,DotNetAssembly>,FSharpOption<r>>,ImmutableArray<Position>,FSharpOption<r>>
        {
            [DebuggerNonUserCode]
            internal TupleAccumulatorSelector()
            {
            }

            public override FSharpOption<r> Invoke(c ctx, string name, Folded<Tuple<Property,DotNetAssembly>,FSharpOption<r>> bacc, ImmutableArray<Position> p)
            {
                return bacc.ResultValue;
            }

            internal static readonly TupleAccumulatorSelector<c,r> Instance;

            static TupleAccumulatorSelector()
            {
                Instance = new TupleAccumulatorSelector<c, r>();
            }
        }

        /// <summary>
        /// Combines two statement children, in sequence or block order, into one sequence of
        /// results.
        /// </summary>
        [Serializable]
        internal sealed class StatementSequenceAppender<c,r> : OptimizedClosures.FSharpFunc<c,Folded<Statement,IEnumerable<r>>,Folded<Statement,IEnumerable<r>>,ImmutableArray<Position>,IEnumerable<r>>
        {
            [DebuggerNonUserCode]
            internal StatementSequenceAppender()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, Folded<Statement,IEnumerable<r>> s1acc, Folded<Statement,IEnumerable<r>> s2acc, ImmutableArray<Position> p)
            {
                // Seq.append is lazy: nothing is enumerated here, and each later enumeration walks
                // s1 then s2 again. Example: s1 yields [a; b] and s2 yields [c], giving a, b, c.
                return SeqModule.Append(s1acc.ResultValue, s2acc.ResultValue);
            }

            internal static readonly StatementSequenceAppender<c,r> Instance;

            static StatementSequenceAppender()
            {
                Instance = new StatementSequenceAppender<c, r>();
            }
        }

        /// <summary>
        /// Leaf case for the sequence fold: for any context it returns the sequence it was built
        /// with.
        /// </summary>
        [Serializable]
        internal sealed class ConstantSequenceProvider<c,r> : FSharpFunc<c,IEnumerable<r>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<r> initial;

            [DebuggerNonUserCode]
            internal ConstantSequenceProvider(IEnumerable<r> initial)
            {
                this.initial = initial;
            }

            /// <summary>
            /// Returns the same captured reference on every call, so a caller that enumerates the
            /// result twice enumerates that one sequence twice.
            /// </summary>
            public override IEnumerable<r> Invoke(c ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Forwards the single statement child's sequence unchanged, for nodes that wrap one
        /// statement.
        /// </summary>
        [Serializable]
        internal sealed class StatementAccumulatorSelector<c,r> : OptimizedClosures.FSharpFunc<c,Folded<Statement,IEnumerable<r>>,ImmutableArray<Position>,IEnumerable<r>>
        {
            [DebuggerNonUserCode]
            internal StatementAccumulatorSelector()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, Folded<Statement,IEnumerable<r>> sacc, ImmutableArray<Position> p)
            {
                return sacc.ResultValue;
            }

            internal static readonly StatementAccumulatorSelector<c,r> Instance;

            static StatementAccumulatorSelector()
            {
                Instance = new StatementAccumulatorSelector<c, r>();
            }
        }

        /// <summary>
        /// Combines the two sides of an assignment; the operator is accepted but has no effect on
        /// the result.
        /// </summary>
        [Serializable]
        internal sealed class AssignmentSequenceAppender<c,r> : OptimizedClosures.FSharpFunc<c,Folded<Expression,IEnumerable<r>>,AssignOperator,Folded<Expression,IEnumerable<r>>,ImmutableArray<Position>,IEnumerable<r>>
        {
            [DebuggerNonUserCode]
            internal AssignmentSequenceAppender()
            {
            }

            /// <summary>
            /// Left-hand side results come before right-hand side results. Example: target yields
            /// [x] and value yields [y; z], giving x, y, z, the same for any operator.
            /// </summary>
            public override IEnumerable<r> Invoke(c ctx, Folded<Expression,IEnumerable<r>> e1acc, AssignOperator op, Folded<Expression,IEnumerable<r>> e2acc, ImmutableArray<Position> p)
            {
                return SeqModule.Append(e1acc.ResultValue, e2acc.ResultValue);
            }

            internal static readonly AssignmentSequenceAppender<c,r> Instance;

            static AssignmentSequenceAppender()
            {
                Instance = new AssignmentSequenceAppender<c, r>();
            }
        }

        /// <summary>
        /// Two-argument combiner, with no positions, that forwards one expression child's sequence.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionAccumulatorSelector3<c,r> : OptimizedClosures.FSharpFunc<c,Folded<Expression,IEnumerable<r>>,IEnumerable<r>>
        {
            [DebuggerNonUserCode]
            internal ExpressionAccumulatorSelector3()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, Folded<Expression,IEnumerable<r>> eacc)
            {
                return eacc.ResultValue;
            }

            internal static readonly ExpressionAccumulatorSelector3<c,r> Instance;

            static ExpressionAccumulatorSelector3()
            {
                Instance = new ExpressionAccumulatorSelector3<c, r>();
            }
        }

        /// <summary>
        /// Combines an expression with two statement children, keeping the order expression, first
        /// statement, second statement.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionStatementsAppender<c,r> : OptimizedClosures.FSharpFunc<c,Folded<Expression,IEnumerable<r>>,Folded<Statement,IEnumerable<r>>,Folded<Statement,IEnumerable<r>>,ImmutableArray<Position>,IEnumerable<r>>
        {
            [DebuggerNonUserCode]
            internal ExpressionStatementsAppender()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, Folded<Expression,IEnumerable<r>> eacc, Folded<Statement,IEnumerable<r>> s1acc, Folded<Statement,IEnumerable<r>> s2acc, ImmutableArray<Position> p)
            {
                // The inner Append joins the expression and first statement, and the outer one
                // adds the second statement. Example: [e], [] and [s] give e, s; an empty child
                // adds nothing.
                return SeqModule.Append(SeqModule.Append(eacc.ResultValue, s1acc.ResultValue), s2acc.ResultValue);
            }

            internal static readonly ExpressionStatementsAppender<c,r> Instance;

            static ExpressionStatementsAppender()
            {
                Instance = new ExpressionStatementsAppender<c, r>();
            }
        }

        /// <summary>
        /// Combines an expression child with one statement child, expression results first.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionStatementAppender<c,r> : OptimizedClosures.FSharpFunc<c,Folded<Expression,IEnumerable<r>>,Folded<Statement,IEnumerable<r>>,ImmutableArray<Position>,IEnumerable<r>>
        {
            [DebuggerNonUserCode]
            internal ExpressionStatementAppender()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, Folded<Expression,IEnumerable<r>> eacc, Folded<Statement,IEnumerable<r>> sacc, ImmutableArray<Position> p)
            {
                return SeqModule.Append(eacc.ResultValue, sacc.ResultValue);
            }

            internal static readonly ExpressionStatementAppender<c,r> Instance;

            static ExpressionStatementAppender()
            {
                Instance = new ExpressionStatementAppender<c, r>();
            }
        }

        /// <summary>
        /// Combines an expression, its case list and its else part into one sequence in that order.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionCaseAppender<c,r> : OptimizedClosures.FSharpFunc<c,Folded<Expression,IEnumerable<r>>,Folded<Case,IEnumerable<r>>,Folded<CaseElse,IEnumerable<r>>,ImmutableArray<Position>,IEnumerable<r>>
        {
            [DebuggerNonUserCode]
            internal ExpressionCaseAppender()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, Folded<Expression,IEnumerable<r>> eacc, Folded<Case,IEnumerable<r>> cacc, Folded<CaseElse,IEnumerable<r>> ceacc, ImmutableArray<Position> p)
            {
                // The order is expression, then cases, then else. Example: [e], [c1; c2] and []
                // give e, c1, c2.
                return SeqModule.Append(SeqModule.Append(eacc.ResultValue, cacc.ResultValue), ceacc.ResultValue);
            }

            internal static readonly ExpressionCaseAppender<c,r> Instance;

            static ExpressionCaseAppender()
            {
                Instance = new ExpressionCaseAppender<c, r>();
            }
        }

        /// <summary>
        /// Joins two case accumulators, so that a chain of cases keeps source order when folded
        /// pairwise.
        /// </summary>
        [Serializable]
        internal sealed class CaseAppender<c,r> : OptimizedClosures.FSharpFunc<c,Folded<Case,IEnumerable<r>>,Folded<Case,IEnumerable<r>>,ImmutableArray<Position>,IEnumerable<r>>
        {
            [DebuggerNonUserCode]
            internal CaseAppender()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, Folded<Case,IEnumerable<r>> c1acc, Folded<Case,IEnumerable<r>> c2acc, ImmutableArray<Position> p)
            {
                // The first case's results come before the second's; the positions are ignored.
                return SeqModule.Append(c1acc.ResultValue, c2acc.ResultValue);
            }

            internal static readonly CaseAppender<c,r> Instance;

            static CaseAppender()
            {
                Instance = new CaseAppender<c, r>();
            }
        }

        /// <summary>
        /// Same behaviour as ConstantSequenceProvider: returns the stored sequence for every
        /// context.
        /// </summary>
        [Serializable]
        internal sealed class ConstantSequenceSource<c,r> : FSharpFunc<c,IEnumerable<r>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<r> initial;

            [DebuggerNonUserCode]
            internal ConstantSequenceSource(IEnumerable<r> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<r> Invoke(c ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Expression first, then statement. Its output matches ExpressionStatementAppender and
        /// ExpressionStatementJoiner2, though each is a separate type with its own Instance.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionStatementConcat<c,r> : OptimizedClosures.FSharpFunc<c,Folded<Expression,IEnumerable<r>>,Folded<Statement,IEnumerable<r>>,ImmutableArray<Position>,IEnumerable<r>>
        {
            [DebuggerNonUserCode]
            internal ExpressionStatementConcat()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, Folded<Expression,IEnumerable<r>> eacc, Folded<Statement,IEnumerable<r>> sacc, ImmutableArray<Position> p)
            {
                return SeqModule.Append(eacc.ResultValue, sacc.ResultValue);
            }

            internal static readonly ExpressionStatementConcat<c,r> Instance;

            static ExpressionStatementConcat()
            {
                Instance = new ExpressionStatementConcat<c, r>();
            }
        }

        /// <summary>
        /// Third constant-sequence closure with the same contract: the context is ignored and the
        /// captured sequence is returned as is.
        /// </summary>
        [Serializable]
        internal sealed class ConstantSequenceHolder<c,r> : FSharpFunc<c,IEnumerable<r>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<r> initial;

            [DebuggerNonUserCode]
            internal ConstantSequenceHolder(IEnumerable<r> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<r> Invoke(c ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Forwards a single statement child's results, just as StatementAccumulatorSelector does.
        /// </summary>
        [Serializable]
        internal sealed class StatementSelector4<c,r> : OptimizedClosures.FSharpFunc<c,Folded<Statement,IEnumerable<r>>,ImmutableArray<Position>,IEnumerable<r>>
        {
            [DebuggerNonUserCode]
            internal StatementSelector4()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, Folded<Statement,IEnumerable<r>> sacc, ImmutableArray<Position> p)
            {
                return sacc.ResultValue;
            }

            internal static readonly StatementSelector4<c,r> Instance;

            static StatementSelector4()
            {
                Instance = new StatementSelector4<c, r>();
            }
        }

        /// <summary>
        /// Appends a statement's results after an expression's results, with the same order as
        /// ExpressionStatementConcat.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionStatementJoiner2<c,r> : OptimizedClosures.FSharpFunc<c,Folded<Expression,IEnumerable<r>>,Folded<Statement,IEnumerable<r>>,ImmutableArray<Position>,IEnumerable<r>>
        {
            [DebuggerNonUserCode]
            internal ExpressionStatementJoiner2()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, Folded<Expression,IEnumerable<r>> eacc, Folded<Statement,IEnumerable<r>> sacc, ImmutableArray<Position> p)
            {
                return SeqModule.Append(eacc.ResultValue, sacc.ResultValue);
            }

            internal static readonly ExpressionStatementJoiner2<c,r> Instance;

            static ExpressionStatementJoiner2()
            {
                Instance = new ExpressionStatementJoiner2<c, r>();
            }
        }

        /// <summary>
        /// Reverses the usual order: the statement child's results come before the expression
        /// child's.
        /// </summary>
        [Serializable]
        internal sealed class StatementExpressionJoiner<c,r> : OptimizedClosures.FSharpFunc<c,Folded<Statement,IEnumerable<r>>,Folded<Expression,IEnumerable<r>>,ImmutableArray<Position>,IEnumerable<r>>
        {
            [DebuggerNonUserCode]
            internal StatementExpressionJoiner()
            {
            }

            public override IEnumerable<r> Invoke(c ctx, Folded<Statement,IEnumerable<r>> sacc, Folded<Expression,IEnumerable<r>> eacc, ImmutableArray<Position> p)
            {
                // Example: statement yields [s1; s2] and expression yields [e], giving s1, s2, e;
                // swapping the arguments would put e first.
                return SeqModule.Append(sacc.ResultValue, eacc.ResultValue);
            }

            internal static readonly StatementExpressionJoiner<c,r> Instance;

            static StatementExpressionJoiner()
            {
                Instance = new StatementExpressionJoiner<c, r>();
            }
        }
    }
}
