/*
 * Supplies the per-node callbacks for a fold over syntax nodes such as fields, field groups, query
 * elements and XML port nodes, where each node's result is an FSharpOption<r> and the aim is to
 * carry the first present result upward. F# stores None as null, so the C# ?? operator returns the
 * leftmost Some and yields None only when every operand is None. Selectors pass one child's folded
 * result through unchanged, two-argument combiners merge sibling results left to right, and the
 * Initial providers supply a fixed starting value. Factory classes take a node's parts and return
 * a closure that still waits for the positions array, matching curried F# application. Classes
 * holding no per-call data expose a static Instance, so callers can reuse one object per pair of
 * type arguments.
 */
namespace Vallavan.Folder;

using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;

public static partial class SuperCombiner
{
    internal sealed partial class IdentifierOrPropertyCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Identifier, FSharpOption<r>>, Folded<Property, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
    {
        /// <summary>
        /// Gives the identifier's folded result priority over the property's; context and positions
        /// do not influence the outcome.
        /// </summary>
        public override FSharpOption<r> Invoke(c ctx, Folded<Identifier, FSharpOption<r>> idacc, Folded<Property, FSharpOption<r>> pacc, ImmutableArray<Position> p)
        {
            // Because None is null, ?? short-circuits: if idacc holds Some 5, that is returned and
            // pacc.ResultValue is never read; if idacc holds None, whatever pacc holds, Some or
            // None, becomes the result.
            return idacc.ResultValue ?? pacc.ResultValue;
        }

        /// <summary>
        /// The class stores no state, so one shared instance per generic instantiation is enough.
        /// </summary>
        internal static readonly IdentifierOrPropertyCombiner<c, r> Instance = new IdentifierOrPropertyCombiner<c, r>();
    }

    /// <summary>
    /// Lifts a single field's folded result to its parent unchanged, so a Some found inside the
    /// field survives and None stays None.
    /// </summary>
    [Serializable]
    internal sealed class FieldSelector<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Field, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
    {
        internal FieldSelector()
        {
        }

        public override FSharpOption<r> Invoke(c ctx, Folded<Field, FSharpOption<r>> facc, ImmutableArray<Position> p)
        {
            return facc.ResultValue;
        }

        internal static readonly FieldSelector<c, r> Instance = new FieldSelector<c, r>();
    }

    /// <summary>
    /// Returns the same option for every context, giving the fold a constant seed for field-related
    /// nodes. For example, a provider built with None makes an empty sequence contribute nothing to
    /// the search.
    /// </summary>
    [Serializable]
    internal sealed class InitialOptionProvider<c, r> : FSharpFunc<c, FSharpOption<r>>
    {
        /// <summary>
        /// Set once by the constructor and returned as-is on each call; one instance per distinct
        /// seed is needed, which is why no shared Instance exists.
        /// </summary>
        public FSharpOption<r> initial;

        internal InitialOptionProvider(FSharpOption<r> initial)
        {
            this.initial = initial;
        }

        public override FSharpOption<r> Invoke(c ctx)
        {
            return initial;
        }
    }

    /// <summary>
    /// Merges two adjacent field groups with the first group winning: if both groups produced Some,
    /// only fg1acc's value is kept.
    /// </summary>
    [Serializable]
    internal sealed class FieldGroupCombiner2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<FieldGroup, FSharpOption<r>>, Folded<FieldGroup, FSharpOption<r>>, FSharpOption<r>>
    {
        internal FieldGroupCombiner2()
        {
        }

        public override FSharpOption<r> Invoke(c ctx, Folded<FieldGroup, FSharpOption<r>> fg1acc, Folded<FieldGroup, FSharpOption<r>> fg2acc)
        {
            // Order matters here; swapping the operands would make later groups win over earlier
            // ones.
            return fg1acc.ResultValue ?? fg2acc.ResultValue;
        }

        internal static readonly FieldGroupCombiner2<c, r> Instance = new FieldGroupCombiner2<c, r>();
    }

    /// <summary>
    /// Takes the five leading arguments of an object-field node and returns the remaining
    /// one-argument function over positions, so the caller can supply positions later without
    /// re-passing the other values.
    /// </summary>
    [Serializable]
    internal sealed class ObjectFieldCombinerFactory<c, r> : OptimizedClosures.FSharpFunc<c, FSharpOption<int>, Identifier, Folded<FSharpList<Identifier>, FSharpOption<r>>, Folded<Property, FSharpOption<r>>, FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>>
    {
        internal ObjectFieldCombinerFactory()
        {
        }

        public override FSharpFunc<ImmutableArray<Position>, FSharpOption<r>> Invoke(c ctx, FSharpOption<int> no, Identifier id, Folded<FSharpList<Identifier>, FSharpOption<r>> fieldsacc, Folded<Property, FSharpOption<r>> pacc)
        {
            // Each call allocates a fresh closure because the captured values differ per node.
            return new ObjectFieldCombiner<c, r>(this, ctx, no, id, fieldsacc, pacc);
        }

        internal static readonly ObjectFieldCombinerFactory<c, r> Instance = new ObjectFieldCombinerFactory<c, r>();
    }

    /// <summary>
    /// Closure produced by ObjectFieldCombinerFactory; it captures all of the factory's arguments
    /// as public fields.
    /// </summary>
    [Serializable]
    internal sealed class ObjectFieldCombiner<c, r> : FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>
    {
        public ObjectFieldCombinerFactory<c, r> Factory;
        public c ctx;
        /// <summary>
        /// Optional number captured alongside the identifier; the result computed in Invoke depends
        /// only on fieldsacc and pacc.
        /// </summary>
        public FSharpOption<int> no;
        public Identifier id;
        public Folded<FSharpList<Identifier>, FSharpOption<r>> fieldsacc;
        public Folded<Property, FSharpOption<r>> pacc;

        internal ObjectFieldCombiner(ObjectFieldCombinerFactory<c, r> factory, c ctx, FSharpOption<int> no, Identifier id, Folded<FSharpList<Identifier>, FSharpOption<r>> fieldsacc, Folded<Property, FSharpOption<r>> pacc)
        {
            Factory = factory;
            this.ctx = ctx;
            this.no = no;
            this.id = id;
            this.fieldsacc = fieldsacc;
            this.pacc = pacc;
        }

        /// <summary>
        /// The positions argument does not affect the outcome; only the two captured folded results
        /// are consulted.
        /// </summary>
        public override FSharpOption<r> Invoke(ImmutableArray<Position> p)
        {
            // The result of the field list takes precedence over the property result, e.g.
            // fieldsacc None and pacc Some x yields Some x.
            return fieldsacc.ResultValue ?? pacc.ResultValue;
        }
    }

    /// <summary>
    /// Same curried pattern as ObjectFieldCombinerFactory, but for a field-group modification node
    /// with an extra folded identifier result.
    /// </summary>
    [Serializable]
    internal sealed class FieldGroupModificationCombinerFactory<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Identifier, FSharpOption<r>>, FieldGroupModification, Folded<FSharpList<Identifier>, FSharpOption<r>>, Folded<Property, FSharpOption<r>>, FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>>
    {
        internal FieldGroupModificationCombinerFactory()
        {
        }

        /// <summary>
        /// The modification value fgm is captured as-is and does not take part in selecting the
        /// result.
        /// </summary>
        public override FSharpFunc<ImmutableArray<Position>, FSharpOption<r>> Invoke(c ctx, Folded<Identifier, FSharpOption<r>> aidacc, FieldGroupModification fgm, Folded<FSharpList<Identifier>, FSharpOption<r>> fieldsacc, Folded<Property, FSharpOption<r>> pacc)
        {
            return new FieldGroupModificationCombiner<c, r>(this, ctx, aidacc, fgm, fieldsacc, pacc);
        }

        internal static readonly FieldGroupModificationCombinerFactory<c, r> Instance = new FieldGroupModificationCombinerFactory<c, r>();
    }

    /// <summary>
    /// Closure returned by FieldGroupModificationCombinerFactory, holding every argument the
    /// factory received.
    /// </summary>
    [Serializable]
    internal sealed class FieldGroupModificationCombiner<c, r> : FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>
    {
        public FieldGroupModificationCombinerFactory<c, r> Factory;
        public c ctx;
        public Folded<Identifier, FSharpOption<r>> aidacc;
        public FieldGroupModification fgm;
        public Folded<FSharpList<Identifier>, FSharpOption<r>> fieldsacc;
        public Folded<Property, FSharpOption<r>> pacc;

        internal FieldGroupModificationCombiner(FieldGroupModificationCombinerFactory<c, r> factory, c ctx, Folded<Identifier, FSharpOption<r>> aidacc, FieldGroupModification fgm, Folded<FSharpList<Identifier>, FSharpOption<r>> fieldsacc, Folded<Property, FSharpOption<r>> pacc)
        {
            Factory = factory;
            this.ctx = ctx;
            this.aidacc = aidacc;
            this.fgm = fgm;
            this.fieldsacc = fieldsacc;
            this.pacc = pacc;
        }

        public override FSharpOption<r> Invoke(ImmutableArray<Position> p)
        {
            // Three-level priority: the identifier first, then the field list, then the property.
            // With aidacc None, fieldsacc Some 3 and pacc Some 7 the result is Some 3 and pacc is
            // never read; all three None gives None.
            return aidacc.ResultValue ?? fieldsacc.ResultValue ?? pacc.ResultValue;
        }
    }

    /// <summary>
    /// Passes a single field group's result through unchanged to its parent.
    /// </summary>
    [Serializable]
    internal sealed class FieldGroupSelector2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<FieldGroup, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
    {
        internal FieldGroupSelector2()
        {
        }

        public override FSharpOption<r> Invoke(c ctx, Folded<FieldGroup, FSharpOption<r>> fgacc, ImmutableArray<Position> p)
        {
            return fgacc.ResultValue;
        }

        internal static readonly FieldGroupSelector2<c, r> Instance = new FieldGroupSelector2<c, r>();
    }

    /// <summary>
    /// Passes a query element's folded result upward as-is.
    /// </summary>
    [Serializable]
    internal sealed class QueryElementSelector2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<QueryElement, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
    {
        internal QueryElementSelector2()
        {
        }

        public override FSharpOption<r> Invoke(c ctx, Folded<QueryElement, FSharpOption<r>> eacc, ImmutableArray<Position> p)
        {
            return eacc.ResultValue;
        }

        internal static readonly QueryElementSelector2<c, r> Instance = new QueryElementSelector2<c, r>();
    }

    /// <summary>
    /// Constant seed for query folds, mirroring InitialOptionProvider; each instance returns the
    /// option given to its constructor.
    /// </summary>
    [Serializable]
    internal sealed class InitialQueryProvider<c, r> : FSharpFunc<c, FSharpOption<r>>
    {
        public FSharpOption<r> initial;

        internal InitialQueryProvider(FSharpOption<r> initial)
        {
            this.initial = initial;
        }

        public override FSharpOption<r> Invoke(c ctx)
        {
            return initial;
        }
    }

    /// <summary>
    /// Combines two sibling query elements so that the earlier element's Some shadows the later
    /// one's.
    /// </summary>
    [Serializable]
    internal sealed class QueryElementCombiner2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<QueryElement, FSharpOption<r>>, Folded<QueryElement, FSharpOption<r>>, FSharpOption<r>>
    {
        internal QueryElementCombiner2()
        {
        }

        public override FSharpOption<r> Invoke(c ctx, Folded<QueryElement, FSharpOption<r>> e1acc, Folded<QueryElement, FSharpOption<r>> e2acc)
        {
            return e1acc.ResultValue ?? e2acc.ResultValue;
        }

        internal static readonly QueryElementCombiner2<c, r> Instance = new QueryElementCombiner2<c, r>();
    }

    /// <summary>
    /// Forwards the folded result of an abstract query element without change.
    /// </summary>
    [Serializable]
    internal sealed class AbstractQueryElementSelector3<c, r> : OptimizedClosures.FSharpFunc<c, Folded<AbstractQueryElement, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
    {
        internal AbstractQueryElementSelector3()
        {
        }

        public override FSharpOption<r> Invoke(c ctx, Folded<AbstractQueryElement, FSharpOption<r>> aqeacc, ImmutableArray<Position> p)
        {
            return aqeacc.ResultValue;
        }

        internal static readonly AbstractQueryElementSelector3<c, r> Instance = new AbstractQueryElementSelector3<c, r>();
    }

    /// <summary>
    /// Curried builder for query elements bound to an identifier and an object reference; id and
    /// tref are captured but only the two folded results decide the outcome.
    /// </summary>
    [Serializable]
    internal sealed class QueryElementBinderFactory<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, ObjectReference, Folded<QueryElement, FSharpOption<r>>, Folded<Property, FSharpOption<r>>, FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>>
    {
        internal QueryElementBinderFactory()
        {
        }

        public override FSharpFunc<ImmutableArray<Position>, FSharpOption<r>> Invoke(c ctx, Identifier id, ObjectReference tref, Folded<QueryElement, FSharpOption<r>> qeacc, Folded<Property, FSharpOption<r>> pracc)
        {
            return new QueryElementBinder<c, r>(this, ctx, id, tref, qeacc, pracc);
        }

        internal static readonly QueryElementBinderFactory<c, r> Instance = new QueryElementBinderFactory<c, r>();
    }

    /// <summary>
    /// Closure produced by QueryElementBinderFactory; it keeps the node's parts in public fields
    /// until positions are supplied.
    /// </summary>
    [Serializable]
    internal sealed class QueryElementBinder<c, r> : FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>
    {
        public QueryElementBinderFactory<c, r> Factory;
        public c ctx;
        public Identifier id;
        public ObjectReference tref;
        public Folded<QueryElement, FSharpOption<r>> qeacc;
        public Folded<Property, FSharpOption<r>> pracc;

        internal QueryElementBinder(QueryElementBinderFactory<c, r> factory, c ctx, Identifier id, ObjectReference tref, Folded<QueryElement, FSharpOption<r>> qeacc, Folded<Property, FSharpOption<r>> pracc)
        {
            Factory = factory;
            this.ctx = ctx;
            this.id = id;
            this.tref = tref;
            this.qeacc = qeacc;
            this.pracc = pracc;
        }

        public override FSharpOption<r> Invoke(ImmutableArray<Position> positions)
        {
            // The query element's result wins over the property result; only when qeacc yields
            // None is pracc consulted.
            return qeacc.ResultValue ?? pracc.ResultValue;
        }
    }

    /// <summary>
    /// Used where the field part is itself optional: fieldacc is the folded result of an
    /// FSharpOption&lt;Identifier&gt;, and its outcome is preferred over the property's.
    /// </summary>
    [Serializable]
    internal sealed class FieldOrPropertyCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, Folded<FSharpOption<Identifier>, FSharpOption<r>>, Folded<Property, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
    {
        internal FieldOrPropertyCombiner()
        {
        }

        public override FSharpOption<r> Invoke(c ctx, Identifier id, Folded<FSharpOption<Identifier>, FSharpOption<r>> fieldacc, Folded<Property, FSharpOption<r>> pracc, ImmutableArray<Position> positions)
        {
            return fieldacc.ResultValue ?? pracc.ResultValue;
        }

        internal static readonly FieldOrPropertyCombiner<c, r> Instance = new FieldOrPropertyCombiner<c, r>();
    }

    /// <summary>
    /// Same priority as FieldOrPropertyCombiner but for a field that always has an identifier; the
    /// name argument does not affect the result.
    /// </summary>
    [Serializable]
    internal sealed class NamedFieldCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, Folded<Identifier, FSharpOption<r>>, Folded<Property, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
    {
        internal NamedFieldCombiner()
        {
        }

        public override FSharpOption<r> Invoke(c ctx, Identifier name, Folded<Identifier, FSharpOption<r>> fieldacc, Folded<Property, FSharpOption<r>> pracc, ImmutableArray<Position> positions)
        {
            return fieldacc.ResultValue ?? pracc.ResultValue;
        }

        internal static readonly NamedFieldCombiner<c, r> Instance = new NamedFieldCombiner<c, r>();
    }

    /// <summary>
    /// Forwards an XML port node's folded result unchanged.
    /// </summary>
    [Serializable]
    internal sealed class XmlPortNodeSelector4<c, r> : OptimizedClosures.FSharpFunc<c, Folded<XmlPortNode, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
    {
        internal XmlPortNodeSelector4()
        {
        }

        public override FSharpOption<r> Invoke(c ctx, Folded<XmlPortNode, FSharpOption<r>> nacc, ImmutableArray<Position> p)
        {
            return nacc.ResultValue;
        }

        internal static readonly XmlPortNodeSelector4<c, r> Instance = new XmlPortNodeSelector4<c, r>();
    }

    /// <summary>
    /// Constant seed for XML port folds; each instance returns its stored option regardless of the
    /// context passed in.
    /// </summary>
    [Serializable]
    internal sealed class InitialXmlPortProvider<c, r> : FSharpFunc<c, FSharpOption<r>>
    {
        public FSharpOption<r> initial;

        internal InitialXmlPortProvider(FSharpOption<r> initial)
        {
            this.initial = initial;
        }

        public override FSharpOption<r> Invoke(c ctx)
        {
            return initial;
        }
    }

    /// <summary>
    /// Merges two sibling XML port nodes left to right, so e2acc only matters when e1acc is None.
    /// </summary>
    [Serializable]
    internal sealed class XmlPortNodeCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<XmlPortNode, FSharpOption<r>>, Folded<XmlPortNode, FSharpOption<r>>, FSharpOption<r>>
    {
        internal XmlPortNodeCombiner()
        {
        }

        public override FSharpOption<r> Invoke(c ctx, Folded<XmlPortNode, FSharpOption<r>> e1acc, Folded<XmlPortNode, FSharpOption<r>> e2acc)
        {
            return e1acc.ResultValue ?? e2acc.ResultValue;
        }

        internal static readonly XmlPortNodeCombiner<c, r> Instance = new XmlPortNodeCombiner<c, r>();
    }

    /// <summary>
    /// Forwards the folded result of an abstract XML port node.
    /// </summary>
    [Serializable]
    internal sealed class AbstractXmlPortNodeSelector4<c, r> : OptimizedClosures.FSharpFunc<c, Folded<AbstractXmlPortNode, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
    {
        internal AbstractXmlPortNodeSelector4()
        {
        }

        public override FSharpOption<r> Invoke(c ctx, Folded<AbstractXmlPortNode, FSharpOption<r>> nacc, ImmutableArray<Position> p)
        {
            return nacc.ResultValue;
        }

        internal static readonly AbstractXmlPortNodeSelector4<c, r> Instance = new AbstractXmlPortNodeSelector4<c, r>();
    }

    /// <summary>
    /// Unlike the query binder, this takes all five arguments at once and returns the option
    /// directly rather than a closure over positions.
    /// </summary>
    [Serializable]
    internal sealed class XmlPortNodeBinder<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, ObjectReference, Folded<XmlPortNode, FSharpOption<r>>, Folded<Property, FSharpOption<r>>, FSharpOption<r>>
    {
        internal XmlPortNodeBinder()
        {
        }

        public override FSharpOption<r> Invoke(c ctx, Identifier name, ObjectReference table, Folded<XmlPortNode, FSharpOption<r>> nacc, Folded<Property, FSharpOption<r>> pacc)
        {
            // The node's result comes first and the property result serves as fallback; name and
            // table are not consulted.
            return nacc.ResultValue ?? pacc.ResultValue;
        }

        internal static readonly XmlPortNodeBinder<c, r> Instance = new XmlPortNodeBinder<c, r>();
    }
}
