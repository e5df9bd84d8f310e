/*
 * Builds the per-case steps of a fold over syntax elements, where each case's result is formed
 * from its children's results by one caller-supplied binary function. The initial-value cases
 * return a stored seed value whatever the context. The combiner cases pass the ResultValue of two
 * child folds to the curried combine. The selector cases hand one child's ResultValue upward
 * unchanged. The five-argument fold classes do not combine right away: each returns a second
 * closure that captures its arguments and calls combine only once it is given the position array.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        internal sealed partial class ConcreteChangeFolder<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<ConcreteDataSetChange, TResult>, ImmutableArray<Position>, TResult>
        {
            /// <summary>
            /// A static field of a generic class exists once per closed instantiation, so each
            /// TContext/TResult pair gets its own shared instance, created on first use of that
            /// pair.
            /// </summary>
            internal static readonly ConcreteChangeFolder<TContext, TResult> Instance = new ConcreteChangeFolder<TContext, TResult>();
        }

        /// <summary>
        /// Closure that returns the value captured at construction for any context. If r is a
        /// mutable reference type, every caller receives the same object rather than a copy, so
        /// changes made through one result are seen by all.
        /// </summary>
        [Serializable]
        internal sealed class ConstantFolder<c, r> : FSharpFunc<c, r>
        {
            /// <summary>
            /// Every Invoke returns this field as it currently stands. Being public and writable,
            /// reassigning it changes what later calls return.
            /// </summary>
            public r initial;

            internal ConstantFolder(r initial)
            {
                this.initial = initial;
            }

            public override r Invoke(c ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Merges the folds of two sibling keys. Only their ResultValue parts reach combine, with
        /// k1acc's first, so for a non-commutative combine such as list append, k1's items come
        /// before k2's.
        /// </summary>
        [Serializable]
        internal sealed class KeyCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Key, r>, Folded<Key, r>, r>
        {
            /// <summary>
            /// Curried function of shape r -&gt; r -&gt; r. For example, with integer addition,
            /// child results 2 and 3 combine to 5.
            /// </summary>
            public FSharpFunc<r, FSharpFunc<r, r>> combine;

            internal KeyCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
            {
                this.combine = combine;
            }

            public override r Invoke(c ctx, Folded<Key, r> k1acc, Folded<Key, r> k2acc)
            {
                // InvokeFast applies the curried function to both arguments in one call. It takes
                // the direct two-argument path when combine is an optimized two-argument closure,
                // and otherwise applies it one argument at a time.
                return FSharpFunc<r, r>.InvokeFast<r>(combine, k1acc.ResultValue, k2acc.ResultValue);
            }
        }

        /// <summary>
        /// Takes five arguments and returns a function still waiting for the position array. The
        /// bool and the identifier are kept in that closure, but the eventual result is formed from
        /// the fields and property accumulators alone.
        /// </summary>
        [Serializable]
        internal sealed class PropertyFoldFactory<c, r> : OptimizedClosures.FSharpFunc<c, bool, Identifier, Folded<FSharpList<Identifier>, r>, Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>
        {
            public FSharpFunc<r, FSharpFunc<r, r>> combine;

            internal PropertyFoldFactory(FSharpFunc<r, FSharpFunc<r, r>> combine)
            {
                this.combine = combine;
            }

            public override FSharpFunc<ImmutableArray<Position>, r> Invoke(c ctx, bool flag, Identifier name, Folded<FSharpList<Identifier>, r> fieldsacc, Folded<Property, r> pacc)
            {
                // Passing this lets the result read combine through Owner. The same function is
                // also handed over directly, so as constructed both routes reach one function.
                return new PropertyFoldResult<c, r>(combine, this, ctx, flag, name, fieldsacc, pacc);
            }
        }

        /// <summary>
        /// Deferred half of PropertyFoldFactory. It keeps the captured arguments until a position
        /// array is supplied.
        /// </summary>
        [Serializable]
        internal sealed class PropertyFoldResult<c, r> : FSharpFunc<ImmutableArray<Position>, r>
        {
            public FSharpFunc<r, FSharpFunc<r, r>> combine;
            /// <summary>
            /// Invoke reads combine through this reference, not through the combine field of this
            /// instance, so it follows whatever the owning factory currently holds.
            /// </summary>
            public PropertyFoldFactory<c, r> Owner;
            public c ctx;
            public bool Flag;
            public Identifier Name;
            public Folded<FSharpList<Identifier>, r> fieldsacc;
            public Folded<Property, r> pacc;

            internal PropertyFoldResult(FSharpFunc<r, FSharpFunc<r, r>> combine, PropertyFoldFactory<c, r> owner, c ctx, bool flag, Identifier name, Folded<FSharpList<Identifier>, r> fieldsacc, Folded<Property, r> pacc)
            {
                this.combine = combine;
                Owner = owner;
                this.ctx = ctx;
                Flag = flag;
                Name = name;
                this.fieldsacc = fieldsacc;
                this.pacc = pacc;
            }

            public override r Invoke(ImmutableArray<Position> p)
            {
                // Result is combine(fields, property), fields first. The positions p do not enter
                // the computation, so any array, including a default one, gives the same value.
                // With addition and results 3 and 4, this returns 7.
                return FSharpFunc<r, r>.InvokeFast<r>(Owner.combine, fieldsacc.ResultValue, pacc.ResultValue);
            }
        }

        /// <summary>
        /// Passes a single key child's result straight through, so that case contributes exactly
        /// its key's value and makes no call to combine.
        /// </summary>
        [Serializable]
        internal sealed class KeyAccumulatorSelector<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Key, r>, ImmutableArray<Position>, r>
        {
            internal KeyAccumulatorSelector()
            {
            }

            public override r Invoke(c ctx, Folded<Key, r> kacc, ImmutableArray<Position> p)
            {
                return kacc.ResultValue;
            }

            /// <summary>
            /// The class carries no fields, so one instance per type pair serves every caller.
            /// </summary>
            internal static readonly KeyAccumulatorSelector<c, r> Instance = new KeyAccumulatorSelector<c, r>();
        }

        /// <summary>
        /// Merges two sibling field folds, first before second. With string concatenation, results
        /// "a" and "b" give "ab"; swapping the arguments would give "ba".
        /// </summary>
        [Serializable]
        internal sealed class FieldCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Field, r>, Folded<Field, r>, r>
        {
            public FSharpFunc<r, FSharpFunc<r, r>> combine;

            internal FieldCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
            {
                this.combine = combine;
            }

            public override r Invoke(c ctx, Folded<Field, r> f1acc, Folded<Field, r> f2acc)
            {
                return FSharpFunc<r, r>.InvokeFast<r>(combine, f1acc.ResultValue, f2acc.ResultValue);
            }
        }

        /// <summary>
        /// Of the tuple and the two folds, only the type-definition and property results reach
        /// combine, in that order. The tuple and the positions do not affect the result. With
        /// addition, results 4 and 1 give 5.
        /// </summary>
        [Serializable]
        internal sealed class TypeDefinitionCombiner2<c, r> : OptimizedClosures.FSharpFunc<c, Tuple<int, Identifier, TypeDefinition>, Folded<TypeDefinition, r>, Folded<Property, r>, ImmutableArray<Position>, r>
        {
            public FSharpFunc<r, FSharpFunc<r, r>> combine;

            internal TypeDefinitionCombiner2(FSharpFunc<r, FSharpFunc<r, r>> combine)
            {
                this.combine = combine;
            }

            public override r Invoke(c ctx, Tuple<int, Identifier, TypeDefinition> fh, Folded<TypeDefinition, r> tdacc, Folded<Property, r> pacc, ImmutableArray<Position> p)
            {
                return FSharpFunc<r, r>.InvokeFast<r>(combine, tdacc.ResultValue, pacc.ResultValue);
            }
        }

        /// <summary>
        /// Returns the seed value for any system field, so each system field adds nothing beyond
        /// initial to the fold.
        /// </summary>
        [Serializable]
        internal sealed class SystemFieldConstant<c, r> : OptimizedClosures.FSharpFunc<c, SystemField, r>
        {
            public r initial;

            internal SystemFieldConstant(r initial)
            {
                this.initial = initial;
            }

            public override r Invoke(c ctx, SystemField sf)
            {
                return initial;
            }
        }

        /// <summary>
        /// Combines the result for one system field with the result for a list of system fields,
        /// single field first. With string concatenation, "a" and "bc" give "abc".
        /// </summary>
        [Serializable]
        internal sealed class SystemFieldListCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<SystemField, r>, Folded<FSharpList<SystemField>, r>, r>
        {
            public FSharpFunc<r, FSharpFunc<r, r>> combine;

            internal SystemFieldListCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
            {
                this.combine = combine;
            }

            public override r Invoke(c ctx, Folded<SystemField, r> sfacc, Folded<FSharpList<SystemField>, r> sfsacc)
            {
                return FSharpFunc<r, r>.InvokeFast<r>(combine, sfacc.ResultValue, sfsacc.ResultValue);
            }
        }

        /// <summary>
        /// Combines an identifier result with a property result, identifier first. The positions
        /// are not consulted, so two calls with equal accumulators and different positions return
        /// the same value.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierPropertyCombiner2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Identifier, r>, Folded<Property, r>, ImmutableArray<Position>, r>
        {
            public FSharpFunc<r, FSharpFunc<r, r>> combine;

            internal IdentifierPropertyCombiner2(FSharpFunc<r, FSharpFunc<r, r>> combine)
            {
                this.combine = combine;
            }

            public override r Invoke(c ctx, Folded<Identifier, r> idacc, Folded<Property, r> pacc, ImmutableArray<Position> p)
            {
                return FSharpFunc<r, r>.InvokeFast<r>(combine, idacc.ResultValue, pacc.ResultValue);
            }
        }

        /// <summary>
        /// Hands a single field child's result upward unchanged, with no call to combine. Having no
        /// fields, it is shared through Instance.
        /// </summary>
        [Serializable]
        internal sealed class FieldAccumulatorSelector<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Field, r>, ImmutableArray<Position>, r>
        {
            internal FieldAccumulatorSelector()
            {
            }

            public override r Invoke(c ctx, Folded<Field, r> facc, ImmutableArray<Position> p)
            {
                return facc.ResultValue;
            }

            internal static readonly FieldAccumulatorSelector<c, r> Instance = new FieldAccumulatorSelector<c, r>();
        }

        /// <summary>
        /// Returns the stored seed for any context. Like the other seed holders, each call yields
        /// the same stored value, not a fresh one.
        /// </summary>
        [Serializable]
        internal sealed class InitialFolder<c, r> : FSharpFunc<c, r>
        {
            public r initial;

            internal InitialFolder(r initial)
            {
                this.initial = initial;
            }

            public override r Invoke(c ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Merges two sibling field-group folds, first group's result first, so the order of groups
        /// is kept for an order-sensitive combine.
        /// </summary>
        [Serializable]
        internal sealed class FieldGroupCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<FieldGroup, r>, Folded<FieldGroup, r>, r>
        {
            public FSharpFunc<r, FSharpFunc<r, r>> combine;

            internal FieldGroupCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
            {
                this.combine = combine;
            }

            public override r Invoke(c ctx, Folded<FieldGroup, r> fg1acc, Folded<FieldGroup, r> fg2acc)
            {
                return FSharpFunc<r, r>.InvokeFast<r>(combine, fg1acc.ResultValue, fg2acc.ResultValue);
            }
        }

        /// <summary>
        /// Shaped like PropertyFoldFactory, but takes an optional int where that class takes a
        /// bool. Whether the option is Some or None, the eventual result depends on the same two
        /// accumulators.
        /// </summary>
        [Serializable]
        internal sealed class OptionalIdentifierPropertyFold<c, r> : OptimizedClosures.FSharpFunc<c, FSharpOption<int>, Identifier, Folded<FSharpList<Identifier>, r>, Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>
        {
            public FSharpFunc<r, FSharpFunc<r, r>> combine;

            internal OptionalIdentifierPropertyFold(FSharpFunc<r, FSharpFunc<r, r>> combine)
            {
                this.combine = combine;
            }

            public override FSharpFunc<ImmutableArray<Position>, r> Invoke(c ctx, FSharpOption<int> no, Identifier id, Folded<FSharpList<Identifier>, r> fieldsacc, Folded<Property, r> pacc)
            {
                return new OptionalIdentifierPropertyResult<c, r>(combine, this, ctx, no, id, fieldsacc, pacc);
            }
        }

        [Serializable]
        internal sealed class OptionalIdentifierPropertyResult<c, r> : FSharpFunc<ImmutableArray<Position>, r>
        {
            public FSharpFunc<r, FSharpFunc<r, r>> combine;
            /// <summary>
            /// Like PropertyFoldResult's Owner, this is where Invoke gets combine from.
            /// </summary>
            public OptionalIdentifierPropertyFold<c, r> Owner;
            public c ctx;
            public FSharpOption<int> no;
            public Identifier id;
            public Folded<FSharpList<Identifier>, r> fieldsacc;
            public Folded<Property, r> pacc;

            internal OptionalIdentifierPropertyResult(FSharpFunc<r, FSharpFunc<r, r>> combine, OptionalIdentifierPropertyFold<c, r> owner, c ctx, FSharpOption<int> no, Identifier id, Folded<FSharpList<Identifier>, r> fieldsacc, Folded<Property, r> pacc)
            {
                this.combine = combine;
                Owner = owner;
                this.ctx = ctx;
                this.no = no;
                this.id = id;
                this.fieldsacc = fieldsacc;
                this.pacc = pacc;
            }

            public override r Invoke(ImmutableArray<Position> p)
            {
                // Result is combine(fields, property). The option, the identifier and the
                // positions held here do not change it.
                return FSharpFunc<r, r>.InvokeFast<r>(Owner.combine, fieldsacc.ResultValue, pacc.ResultValue);
            }
        }

        /// <summary>
        /// The only fold here that feeds three accumulators into combine. The
        /// FieldGroupModification value is stored in the result closure but plays no part in the
        /// arithmetic.
        /// </summary>
        [Serializable]
        internal sealed class FieldGroupModificationFold<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Identifier, r>, FieldGroupModification, Folded<FSharpList<Identifier>, r>, Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>
        {
            public FSharpFunc<r, FSharpFunc<r, r>> combine;

            internal FieldGroupModificationFold(FSharpFunc<r, FSharpFunc<r, r>> combine)
            {
                this.combine = combine;
            }

            public override FSharpFunc<ImmutableArray<Position>, r> Invoke(c ctx, Folded<Identifier, r> aidacc, FieldGroupModification fgm, Folded<FSharpList<Identifier>, r> fieldsacc, Folded<Property, r> pacc)
            {
                return new FieldGroupModificationResult<c, r>(combine, this, ctx, aidacc, fgm, fieldsacc, pacc);
            }
        }

        [Serializable]
        internal sealed class FieldGroupModificationResult<c, r> : FSharpFunc<ImmutableArray<Position>, r>
        {
            /// <summary>
            /// Set from the same function the owner holds; Invoke still reads combine through
            /// Owner.
            /// </summary>
            public FSharpFunc<r, FSharpFunc<r, r>> combine;
            public FieldGroupModificationFold<c, r> Owner;
            public c ctx;
            public Folded<Identifier, r> aidacc;
            public FieldGroupModification fgm;
            public Folded<FSharpList<Identifier>, r> fieldsacc;
            public Folded<Property, r> pacc;

            internal FieldGroupModificationResult(FSharpFunc<r, FSharpFunc<r, r>> combine, FieldGroupModificationFold<c, r> owner, c ctx, Folded<Identifier, r> aidacc, FieldGroupModification fgm, Folded<FSharpList<Identifier>, r> fieldsacc, Folded<Property, r> pacc)
            {
                this.combine = combine;
                Owner = owner;
                this.ctx = ctx;
                this.aidacc = aidacc;
                this.fgm = fgm;
                this.fieldsacc = fieldsacc;
                this.pacc = pacc;
            }

            public override r Invoke(ImmutableArray<Position> p)
            {
                // Combines left-nested, as combine(combine(identifier, fields), property). With
                // subtraction and results 10, 3 and 2, this gives (10 - 3) - 2 = 5 rather than 10
                // - (3 - 2) = 9, so the grouping matters for any non-associative combine.
                r idAndFields = FSharpFunc<r, r>.InvokeFast<r>(Owner.combine, aidacc.ResultValue, fieldsacc.ResultValue);
                return FSharpFunc<r, r>.InvokeFast<r>(Owner.combine, idAndFields, pacc.ResultValue);
            }
        }

        /// <summary>
        /// Hands a single field-group child's result upward unchanged. The class holds no fields,
        /// so sharing one Instance is enough.
        /// </summary>
        [Serializable]
        internal sealed class FieldGroupSelector<c, r> : OptimizedClosures.FSharpFunc<c, Folded<FieldGroup, r>, ImmutableArray<Position>, r>
        {
            internal FieldGroupSelector()
            {
            }

            public override r Invoke(c ctx, Folded<FieldGroup, r> fgacc, ImmutableArray<Position> p)
            {
                return fgacc.ResultValue;
            }

            internal static readonly FieldGroupSelector<c, r> Instance = new FieldGroupSelector<c, r>();
        }

        /// <summary>
        /// Hands a single query-element child's result upward unchanged, ignoring the context and
        /// the positions.
        /// </summary>
        [Serializable]
        internal sealed class QueryElementSelector<c, r> : OptimizedClosures.FSharpFunc<c, Folded<QueryElement, r>, ImmutableArray<Position>, r>
        {
            internal QueryElementSelector()
            {
            }

            public override r Invoke(c ctx, Folded<QueryElement, r> eacc, ImmutableArray<Position> p)
            {
                return eacc.ResultValue;
            }

            internal static readonly QueryElementSelector<c, r> Instance = new QueryElementSelector<c, r>();
        }

        /// <summary>
        /// Seed holder for the query cases. It returns initial for any context, so a leaf that maps
        /// here contributes exactly that value.
        /// </summary>
        [Serializable]
        internal sealed class QueryInitialFolder<c, r> : FSharpFunc<c, r>
        {
            public r initial;

            internal QueryInitialFolder(r initial)
            {
                this.initial = initial;
            }

            public override r Invoke(c ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Merges two sibling query-element folds, first before second. With list append, [a] and
        /// [b] give [a; b].
        /// </summary>
        [Serializable]
        internal sealed class QueryElementCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<QueryElement, r>, Folded<QueryElement, r>, r>
        {
            public FSharpFunc<r, FSharpFunc<r, r>> combine;

            internal QueryElementCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
            {
                this.combine = combine;
            }

            public override r Invoke(c ctx, Folded<QueryElement, r> e1acc, Folded<QueryElement, r> e2acc)
            {
                return FSharpFunc<r, r>.InvokeFast<r>(combine, e1acc.ResultValue, e2acc.ResultValue);
            }
        }

        /// <summary>
        /// Hands an abstract query element's single child result upward unchanged, without calling
        /// combine.
        /// </summary>
        [Serializable]
        internal sealed class AbstractQueryElementSelector<c, r> : OptimizedClosures.FSharpFunc<c, Folded<AbstractQueryElement, r>, ImmutableArray<Position>, r>
        {
            internal AbstractQueryElementSelector()
            {
            }

            public override r Invoke(c ctx, Folded<AbstractQueryElement, r> aqeacc, ImmutableArray<Position> p)
            {
                return aqeacc.ResultValue;
            }

            internal static readonly AbstractQueryElementSelector<c, r> Instance = new AbstractQueryElementSelector<c, r>();
        }

        /// <summary>
        /// Defers the combination until positions arrive. The identifier and the object reference
        /// are captured alongside the two folds, but only the query-element and property results
        /// feed combine.
        /// </summary>
        [Serializable]
        internal sealed class ObjectReferenceFold<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, ObjectReference, Folded<QueryElement, r>, Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>
        {
            public FSharpFunc<r, FSharpFunc<r, r>> combine;

            internal ObjectReferenceFold(FSharpFunc<r, FSharpFunc<r, r>> combine)
            {
                this.combine = combine;
            }

            public override FSharpFunc<ImmutableArray<Position>, r> Invoke(c ctx, Identifier id, ObjectReference tref, Folded<QueryElement, r> qeacc, Folded<Property, r> pracc)
            {
                return new ObjectReferenceResult<c, r>(combine, this, ctx, id, tref, qeacc, pracc);
            }
        }

        [Serializable]
        internal sealed class ObjectReferenceResult<c, r> : FSharpFunc<ImmutableArray<Position>, r>
        {
            public FSharpFunc<r, FSharpFunc<r, r>> combine;
            /// <summary>
            /// Source of combine for Invoke, which does not use this instance's own combine field.
            /// </summary>
            public ObjectReferenceFold<c, r> Owner;
            public c ctx;
            public Identifier id;
            public ObjectReference tref;
            public Folded<QueryElement, r> qeacc;
            public Folded<Property, r> pracc;

            internal ObjectReferenceResult(FSharpFunc<r, FSharpFunc<r, r>> combine, ObjectReferenceFold<c, r> owner, c ctx, Identifier id, ObjectReference tref, Folded<QueryElement, r> qeacc, Folded<Property, r> pracc)
            {
                this.combine = combine;
                Owner = owner;
                this.ctx = ctx;
                this.id = id;
                this.tref = tref;
                this.qeacc = qeacc;
                this.pracc = pracc;
            }

            public override r Invoke(ImmutableArray<Position> p)
            {
                // Result is combine(query element, property), query element first. With addition
                // and results 2 and 5, this returns 7 for any position array.
                return FSharpFunc<r, r>.InvokeFast<r>(Owner.combine, qeacc.ResultValue, pracc.ResultValue);
            }
        }

        /// <summary>
        /// The Identifier argument is received but the result is built from the optional-field fold
        /// and the property fold, in that order. When the option fold's result is the seed value,
        /// the output is combine(seed, property).
        /// </summary>
        [Serializable]
        internal sealed class FieldOptionPropertyCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, Folded<FSharpOption<Identifier>, r>, Folded<Property, r>, ImmutableArray<Position>, r>
        {
            public FSharpFunc<r, FSharpFunc<r, r>> combine;

            internal FieldOptionPropertyCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
            {
                this.combine = combine;
            }

            public override r Invoke(c ctx, Identifier id, Folded<FSharpOption<Identifier>, r> fieldacc, Folded<Property, r> pracc, ImmutableArray<Position> p)
            {
                return FSharpFunc<r, r>.InvokeFast<r>(combine, fieldacc.ResultValue, pracc.ResultValue);
            }
        }

        [Serializable]
        internal sealed partial class FieldAndPropertyCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, Folded<Identifier, r>, Folded<Property, r>, ImmutableArray<Position>, r>
        {
            /// <summary>
            /// Curried r -&gt; r -&gt; r function shared by this class's cases, in the same role as
            /// combine in the classes above.
            /// </summary>
            public FSharpFunc<r, FSharpFunc<r, r>> combine;
        }
    }
}
