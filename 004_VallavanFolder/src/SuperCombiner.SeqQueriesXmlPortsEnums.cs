/*
 * Closures that combine already-computed child results into one sequence when a syntax tree is
 * folded, covering field modifications, queries, XML ports and enums. Each closure reads
 * `ResultValue` from the `Folded` accumulators it is given and concatenates them in argument order
 * with `SeqModule.Append`, or simply returns the single one. The `Unit` context, identifiers,
 * object references and positions they receive are never read. Some combiners take their node data
 * first and return a second closure that waits for positions and only then appends. Thunks that
 * wrap an initial sequence return it unchanged.
 */
namespace Vallavan.Folder;

using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

public static partial class SuperCombiner
{
    internal sealed partial class AppendFieldsAndProperties<analyzed> : FSharpFunc<ImmutableArray<Position>, IEnumerable<analyzed>>
    {
        public override IEnumerable<analyzed> Invoke(ImmutableArray<Position> p)
        {
            // Fields come first, then properties; `SeqModule.Append` is lazy, so neither sequence
            // is enumerated here, only when the caller iterates the result.
            return SeqModule.Append(fieldsacc.ResultValue, pacc.ResultValue);
        }
    }

    /// <summary>
    /// Takes the five parts of a field group modification and returns a closure that still waits
    /// for positions, so the combining happens in two calls.
    /// </summary>
    [Serializable]
    internal sealed class FieldModificationCombiner<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, IEnumerable<r>>, FieldGroupModification, Folded<FSharpList<Identifier>, IEnumerable<r>>, Folded<Property, IEnumerable<r>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>
    {
        internal FieldModificationCombiner()
        {
        }

        /// <summary>
        /// Packs the arguments into an `AidFieldsPropertiesAppender` instead of appending now; the
        /// concatenation runs only when the returned function is applied to positions.
        /// </summary>
        public override FSharpFunc<ImmutableArray<Position>, IEnumerable<r>> Invoke(Unit ctx, Folded<Identifier, IEnumerable<r>> aidacc, FieldGroupModification fgm, Folded<FSharpList<Identifier>, IEnumerable<r>> fieldsacc, Folded<Property, IEnumerable<r>> pacc)
        {
            return new AidFieldsPropertiesAppender<r>(this, ctx, aidacc, fgm, fieldsacc, pacc);
        }

        /// <summary>
        /// Holds no state, so one shared instance per element type serves every call.
        /// </summary>
        internal static readonly FieldModificationCombiner<r> Instance = new FieldModificationCombiner<r>();
    }

    /// <summary>
    /// Second stage of `FieldModificationCombiner`, holding the accumulators that were captured at
    /// the first call until positions are supplied.
    /// </summary>
    [Serializable]
    internal sealed class AidFieldsPropertiesAppender<r> : FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>
    {
        public FieldModificationCombiner<r> Combiner;
        public Unit ctx;
        public Folded<Identifier, IEnumerable<r>> aidacc;
        public FieldGroupModification fgm;
        public Folded<FSharpList<Identifier>, IEnumerable<r>> fieldsacc;
        public Folded<Property, IEnumerable<r>> pacc;

        internal AidFieldsPropertiesAppender(FieldModificationCombiner<r> combiner, Unit ctx, Folded<Identifier, IEnumerable<r>> aidacc, FieldGroupModification fgm, Folded<FSharpList<Identifier>, IEnumerable<r>> fieldsacc, Folded<Property, IEnumerable<r>> pacc)
        {
            Combiner = combiner;
            this.ctx = ctx;
            this.aidacc = aidacc;
            this.fgm = fgm;
            this.fieldsacc = fieldsacc;
            this.pacc = pacc;
        }

        /// <summary>
        /// The positions are ignored; the result depends only on the three captured accumulators.
        /// </summary>
        public override IEnumerable<r> Invoke(ImmutableArray<Position> p)
        {
            // Order is aid, then fields, then properties: with aid yielding [a], fields [b, c] and
            // properties empty, the result enumerates a, b, c.
            return SeqModule.Append(SeqModule.Append(aidacc.ResultValue, fieldsacc.ResultValue), pacc.ResultValue);
        }
    }

    /// <summary>
    /// A field group node contributes exactly what its inner field group produced, untouched by the
    /// positions.
    /// </summary>
    [Serializable]
    internal sealed class FieldGroupPassThrough<r> : OptimizedClosures.FSharpFunc<Unit, Folded<FieldGroup, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
        internal FieldGroupPassThrough()
        {
        }

        /// <summary>
        /// Returns the child's sequence object itself, with no wrapping and no copy.
        /// </summary>
        public override IEnumerable<r> Invoke(Unit ctx, Folded<FieldGroup, IEnumerable<r>> fgacc, ImmutableArray<Position> p)
        {
            return fgacc.ResultValue;
        }

        internal static readonly FieldGroupPassThrough<r> Instance = new FieldGroupPassThrough<r>();
    }

    /// <summary>
    /// A query element node yields the results of its inner element and nothing else.
    /// </summary>
    [Serializable]
    internal sealed class QueryElementPassThrough<r> : OptimizedClosures.FSharpFunc<Unit, Folded<QueryElement, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
        internal QueryElementPassThrough()
        {
        }

        public override IEnumerable<r> Invoke(Unit ctx, Folded<QueryElement, IEnumerable<r>> eacc, ImmutableArray<Position> p)
        {
            return eacc.ResultValue;
        }

        internal static readonly QueryElementPassThrough<r> Instance = new QueryElementPassThrough<r>();
    }

    /// <summary>
    /// Hands back the sequence captured at construction each time it is called, whatever the unit
    /// argument.
    /// </summary>
    [Serializable]
    internal sealed class InitialSeqThunk2<r> : FSharpFunc<Unit, IEnumerable<r>>
    {
        public IEnumerable<r> initial;

        internal InitialSeqThunk2(IEnumerable<r> initial)
        {
            this.initial = initial;
        }

        public override IEnumerable<r> Invoke(Unit ctx)
        {
            return initial;
        }
    }

    /// <summary>
    /// Joins the results of two sibling query elements into one sequence.
    /// </summary>
    [Serializable]
    internal sealed class QueryElementConcat<r> : OptimizedClosures.FSharpFunc<Unit, Folded<QueryElement, IEnumerable<r>>, Folded<QueryElement, IEnumerable<r>>, IEnumerable<r>>
    {
        internal QueryElementConcat()
        {
        }

        /// <summary>
        /// Left child first: [x] and [y, z] give x, y, z; two empty inputs give an empty sequence.
        /// </summary>
        public override IEnumerable<r> Invoke(Unit ctx, Folded<QueryElement, IEnumerable<r>> e1acc, Folded<QueryElement, IEnumerable<r>> e2acc)
        {
            return SeqModule.Append(e1acc.ResultValue, e2acc.ResultValue);
        }

        internal static readonly QueryElementConcat<r> Instance = new QueryElementConcat<r>();
    }

    /// <summary>
    /// An abstract query element forwards the folded result of the element it wraps.
    /// </summary>
    [Serializable]
    internal sealed class AbstractQueryElementPassThrough<r> : OptimizedClosures.FSharpFunc<Unit, Folded<AbstractQueryElement, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
        internal AbstractQueryElementPassThrough()
        {
        }

        public override IEnumerable<r> Invoke(Unit ctx, Folded<AbstractQueryElement, IEnumerable<r>> aqeacc, ImmutableArray<Position> p)
        {
            return aqeacc.ResultValue;
        }

        internal static readonly AbstractQueryElementPassThrough<r> Instance = new AbstractQueryElementPassThrough<r>();
    }

    /// <summary>
    /// Curried combiner for a query element that carries an identifier, an object reference, nested
    /// elements and properties; the identifier and reference do not feed into the output.
    /// </summary>
    [Serializable]
    internal sealed class ObjectReferenceQueryCombiner<r> : OptimizedClosures.FSharpFunc<Unit, Identifier, ObjectReference, Folded<QueryElement, IEnumerable<r>>, Folded<Property, IEnumerable<r>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>
    {
        internal ObjectReferenceQueryCombiner()
        {
        }

        /// <summary>
        /// Defers the append by returning a `QueryPropertyAppender` that finishes once positions
        /// are supplied.
        /// </summary>
        public override FSharpFunc<ImmutableArray<Position>, IEnumerable<r>> Invoke(Unit ctx, Identifier id, ObjectReference tref, Folded<QueryElement, IEnumerable<r>> qeacc, Folded<Property, IEnumerable<r>> pracc)
        {
            return new QueryPropertyAppender<r>(this, ctx, id, tref, qeacc, pracc);
        }

        internal static readonly ObjectReferenceQueryCombiner<r> Instance = new ObjectReferenceQueryCombiner<r>();
    }

    /// <summary>
    /// Second stage of `ObjectReferenceQueryCombiner`, holding its captured arguments until
    /// positions arrive.
    /// </summary>
    [Serializable]
    internal sealed class QueryPropertyAppender<r> : FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>
    {
        public ObjectReferenceQueryCombiner<r> Combiner;
        public Unit ctx;
        public Identifier id;
        public ObjectReference tref;
        public Folded<QueryElement, IEnumerable<r>> qeacc;
        public Folded<Property, IEnumerable<r>> pracc;

        internal QueryPropertyAppender(ObjectReferenceQueryCombiner<r> combiner, Unit ctx, Identifier id, ObjectReference tref, Folded<QueryElement, IEnumerable<r>> qeacc, Folded<Property, IEnumerable<r>> pracc)
        {
            Combiner = combiner;
            this.ctx = ctx;
            this.id = id;
            this.tref = tref;
            this.qeacc = qeacc;
            this.pracc = pracc;
        }

        public override IEnumerable<r> Invoke(ImmutableArray<Position> positions)
        {
            // Query element results come before property results.
            return SeqModule.Append(qeacc.ResultValue, pracc.ResultValue);
        }
    }

    /// <summary>
    /// Joins the result of an optional identifier with the property results; because only
    /// `ResultValue` is read, the option's case is whatever the accumulator already produced for
    /// it.
    /// </summary>
    [Serializable]
    internal sealed class OptionalIdentifierPropertyAppender<r> : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<FSharpOption<Identifier>, IEnumerable<r>>, Folded<Property, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
        internal OptionalIdentifierPropertyAppender()
        {
        }

        public override IEnumerable<r> Invoke(Unit ctx, Identifier id, Folded<FSharpOption<Identifier>, IEnumerable<r>> fieldacc, Folded<Property, IEnumerable<r>> pracc, ImmutableArray<Position> positions)
        {
            // Identifier results first, then properties; the positions are dropped.
            return SeqModule.Append(fieldacc.ResultValue, pracc.ResultValue);
        }

        internal static readonly OptionalIdentifierPropertyAppender<r> Instance = new OptionalIdentifierPropertyAppender<r>();
    }

    /// <summary>
    /// Same append as `OptionalIdentifierPropertyAppender`, but the field slot holds a plain
    /// identifier accumulator instead of an optional one.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierFieldPropertyAppender<r> : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Identifier, IEnumerable<r>>, Folded<Property, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
        internal IdentifierFieldPropertyAppender()
        {
        }

        public override IEnumerable<r> Invoke(Unit ctx, Identifier name, Folded<Identifier, IEnumerable<r>> fieldacc, Folded<Property, IEnumerable<r>> pracc, ImmutableArray<Position> positions)
        {
            // The `name` argument is not used; only the two accumulators contribute.
            return SeqModule.Append(fieldacc.ResultValue, pracc.ResultValue);
        }

        internal static readonly IdentifierFieldPropertyAppender<r> Instance = new IdentifierFieldPropertyAppender<r>();
    }

    /// <summary>
    /// An XML port node yields exactly the results of its inner node.
    /// </summary>
    [Serializable]
    internal sealed class XmlPortNodePassThrough<r> : OptimizedClosures.FSharpFunc<Unit, Folded<XmlPortNode, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
        internal XmlPortNodePassThrough()
        {
        }

        public override IEnumerable<r> Invoke(Unit ctx, Folded<XmlPortNode, IEnumerable<r>> nacc, ImmutableArray<Position> p)
        {
            return nacc.ResultValue;
        }

        internal static readonly XmlPortNodePassThrough<r> Instance = new XmlPortNodePassThrough<r>();
    }

    /// <summary>
    /// Wraps a fixed starting sequence and returns it each time it is called.
    /// </summary>
    [Serializable]
    internal sealed class InitialSeqWrapper<r> : FSharpFunc<Unit, IEnumerable<r>>
    {
        public IEnumerable<r> initial;

        internal InitialSeqWrapper(IEnumerable<r> initial)
        {
            this.initial = initial;
        }

        public override IEnumerable<r> Invoke(Unit ctx)
        {
            return initial;
        }
    }

    /// <summary>
    /// Joins the results of two sibling XML port nodes, left before right.
    /// </summary>
    [Serializable]
    internal sealed class XmlPortNodeConcat<r> : OptimizedClosures.FSharpFunc<Unit, Folded<XmlPortNode, IEnumerable<r>>, Folded<XmlPortNode, IEnumerable<r>>, IEnumerable<r>>
    {
        internal XmlPortNodeConcat()
        {
        }

        public override IEnumerable<r> Invoke(Unit ctx, Folded<XmlPortNode, IEnumerable<r>> e1acc, Folded<XmlPortNode, IEnumerable<r>> e2acc)
        {
            // Lazy concatenation: an exception from either input surfaces only while the result is
            // being enumerated.
            return SeqModule.Append(e1acc.ResultValue, e2acc.ResultValue);
        }

        internal static readonly XmlPortNodeConcat<r> Instance = new XmlPortNodeConcat<r>();
    }

    /// <summary>
    /// An abstract XML port node forwards the folded result of the node it wraps.
    /// </summary>
    [Serializable]
    internal sealed class AbstractXmlPortNodePassThrough<r> : OptimizedClosures.FSharpFunc<Unit, Folded<AbstractXmlPortNode, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
        internal AbstractXmlPortNodePassThrough()
        {
        }

        public override IEnumerable<r> Invoke(Unit ctx, Folded<AbstractXmlPortNode, IEnumerable<r>> nacc, ImmutableArray<Position> p)
        {
            return nacc.ResultValue;
        }

        internal static readonly AbstractXmlPortNodePassThrough<r> Instance = new AbstractXmlPortNodePassThrough<r>();
    }

    /// <summary>
    /// Combines an XML port node that names an object reference: child node results followed by
    /// property results, ignoring the name and the reference.
    /// </summary>
    [Serializable]
    internal sealed class XmlPortNodePropertyJoin<r> : OptimizedClosures.FSharpFunc<Unit, Identifier, ObjectReference, Folded<XmlPortNode, IEnumerable<r>>, Folded<Property, IEnumerable<r>>, IEnumerable<r>>
    {
        internal XmlPortNodePropertyJoin()
        {
        }

        public override IEnumerable<r> Invoke(Unit ctx, Identifier name, ObjectReference table, Folded<XmlPortNode, IEnumerable<r>> nacc, Folded<Property, IEnumerable<r>> pacc)
        {
            return SeqModule.Append(nacc.ResultValue, pacc.ResultValue);
        }

        internal static readonly XmlPortNodePropertyJoin<r> Instance = new XmlPortNodePropertyJoin<r>();
    }

    /// <summary>
    /// Like `XmlPortNodePropertyJoin` without the object reference: node results followed by
    /// property results.
    /// </summary>
    [Serializable]
    internal sealed class XmlPortNodeNamedJoin<r> : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<XmlPortNode, IEnumerable<r>>, Folded<Property, IEnumerable<r>>, IEnumerable<r>>
    {
        internal XmlPortNodeNamedJoin()
        {
        }

        public override IEnumerable<r> Invoke(Unit ctx, Identifier name, Folded<XmlPortNode, IEnumerable<r>> nacc, Folded<Property, IEnumerable<r>> pacc)
        {
            return SeqModule.Append(nacc.ResultValue, pacc.ResultValue);
        }

        internal static readonly XmlPortNodeNamedJoin<r> Instance = new XmlPortNodeNamedJoin<r>();
    }

    /// <summary>
    /// Curried combiner for an XML port element with an expression, child nodes and properties;
    /// unlike the others it returns a function of a single `Position` rather than of an array of
    /// positions.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionXmlPortPropertyCombiner<r> : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Expression, IEnumerable<r>>, Folded<XmlPortNode, IEnumerable<r>>, Folded<Property, IEnumerable<r>>, FSharpFunc<Position, IEnumerable<r>>>
    {
        internal ExpressionXmlPortPropertyCombiner()
        {
        }

        /// <summary>
        /// Captures everything in an `ExpressionPositionAppender`, which performs the three-way
        /// append when given the position.
        /// </summary>
        public override FSharpFunc<Position, IEnumerable<r>> Invoke(Unit ctx, Identifier name, Folded<Expression, IEnumerable<r>> eacc, Folded<XmlPortNode, IEnumerable<r>> nacc, Folded<Property, IEnumerable<r>> pacc)
        {
            return new ExpressionPositionAppender<r>(this, ctx, name, eacc, nacc, pacc);
        }

        internal static readonly ExpressionXmlPortPropertyCombiner<r> Instance = new ExpressionXmlPortPropertyCombiner<r>();
    }

    /// <summary>
    /// Second stage of `ExpressionXmlPortPropertyCombiner`, holding the expression, node and
    /// property accumulators.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionPositionAppender<r> : FSharpFunc<Position, IEnumerable<r>>
    {
        public ExpressionXmlPortPropertyCombiner<r> Combiner;
        public Unit ctx;
        public Identifier name;
        public Folded<Expression, IEnumerable<r>> eacc;
        public Folded<XmlPortNode, IEnumerable<r>> nacc;
        public Folded<Property, IEnumerable<r>> pacc;

        internal ExpressionPositionAppender(ExpressionXmlPortPropertyCombiner<r> combiner, Unit ctx, Identifier name, Folded<Expression, IEnumerable<r>> eacc, Folded<XmlPortNode, IEnumerable<r>> nacc, Folded<Property, IEnumerable<r>> pacc)
        {
            Combiner = combiner;
            this.ctx = ctx;
            this.name = name;
            this.eacc = eacc;
            this.nacc = nacc;
            this.pacc = pacc;
        }

        public override IEnumerable<r> Invoke(Position epos)
        {
            // Expression results come first, then child nodes, then properties; with [e], [] and
            // [p] the result is e, p.
            return SeqModule.Append(SeqModule.Append(eacc.ResultValue, nacc.ResultValue), pacc.ResultValue);
        }
    }

    /// <summary>
    /// A node made of a name and properties contributes only the property results.
    /// </summary>
    [Serializable]
    internal sealed class PropertyPassThrough<r> : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Property, IEnumerable<r>>, IEnumerable<r>>
    {
        internal PropertyPassThrough()
        {
        }

        public override IEnumerable<r> Invoke(Unit ctx, Identifier name, Folded<Property, IEnumerable<r>> pacc)
        {
            return pacc.ResultValue;
        }

        internal static readonly PropertyPassThrough<r> Instance = new PropertyPassThrough<r>();
    }

    /// <summary>
    /// Appends an expression's results to the property results, taking the position as a fifth
    /// argument in one call instead of returning a second-stage closure.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionPropertyJoin<r> : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Expression, IEnumerable<r>>, Folded<Property, IEnumerable<r>>, Position, IEnumerable<r>>
    {
        internal ExpressionPropertyJoin()
        {
        }

        public override IEnumerable<r> Invoke(Unit ctx, Identifier name, Folded<Expression, IEnumerable<r>> eacc, Folded<Property, IEnumerable<r>> pacc, Position epos)
        {
            // Expression results first; the name and the position do not affect the output.
            return SeqModule.Append(eacc.ResultValue, pacc.ResultValue);
        }

        internal static readonly ExpressionPropertyJoin<r> Instance = new ExpressionPropertyJoin<r>();
    }

    /// <summary>
    /// Returns its stored starting sequence on every call, so repeated calls yield the same object.
    /// </summary>
    [Serializable]
    internal sealed class InitialSeqValueThunk<r> : FSharpFunc<Unit, IEnumerable<r>>
    {
        public IEnumerable<r> initial;

        internal InitialSeqValueThunk(IEnumerable<r> initial)
        {
            this.initial = initial;
        }

        public override IEnumerable<r> Invoke(Unit ctx)
        {
            return initial;
        }
    }

    [Serializable]
    internal sealed partial class EnumValueAppender<r> : OptimizedClosures.FSharpFunc<Unit, Folded<EnumValue, IEnumerable<r>>, Folded<EnumValue, IEnumerable<r>>, IEnumerable<r>>
    {
        /// <summary>
        /// Stateless combiner over two enum value accumulators; the constructor only creates the
        /// closure, and its two-child combining logic lives in `Invoke`.
        /// </summary>
        internal EnumValueAppender()
        {
        }
    }
}
