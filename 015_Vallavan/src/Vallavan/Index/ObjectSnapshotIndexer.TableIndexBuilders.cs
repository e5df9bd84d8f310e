/*
 * Turns folded syntax pieces into index search results for table-related constructs: data set
 * changes, keys, fields, field modifications, field groups, query data items, columns and filters,
 * and XML port table elements. Each class is an F# multi-argument closure whose Invoke receives a
 * context plus Folded values, reading Source for the syntax value and Result for the results
 * already produced for it. Property, trigger, type definition and query element node lists are
 * drawn from those Results through the shared find helpers. Stateless builders are reached through
 * a per-TContext Instance, while the three factories capture their arguments in a builder that
 * runs only when later given the positions. Every builder wraps the context in Some, and all but
 * the XML port one return exactly one result.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;

namespace Vallavan.Index;

public static partial class ObjectSnapshotIndexer
{
    /// <summary>
    /// Closure over three arguments (context, folded identifier, folded property) that yields a
    /// data set modification entry. Deriving from OptimizedClosures.FSharpFunc lets F# callers pass
    /// all the arguments in one Invoke call instead of applying them one at a time.
    /// </summary>
    [Serializable]
    internal sealed class DataSetChangeIndexBuilder<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<Identifier, IEnumerable<ObjectIndexSearchResult<TContext>>>, Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>>, IEnumerable<ObjectIndexSearchResult<TContext>>>
    {
        /// <summary>
        /// The class holds no fields, so this single instance per closed TContext type can be
        /// reused by every call.
        /// </summary>
        internal static readonly DataSetChangeIndexBuilder<TContext> Instance = new DataSetChangeIndexBuilder<TContext>();

        internal DataSetChangeIndexBuilder()
        {
        }

        /// <summary>
        /// idacc.Source supplies the identifier stored in the node. pacc.Result, the results
        /// already produced for the property, is the source of both the property list and the
        /// trigger list.
        /// </summary>
        public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(TContext ctx, Folded<Identifier, IEnumerable<ObjectIndexSearchResult<TContext>>> idacc, Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc)
        {
            FSharpList<PropertyIndexNode<TContext>> properties = findProperties<TContext>(pacc.Result);
            FSharpList<TriggerIndexNode<TContext>> triggers = findTriggers<TContext>(pacc.Result);
            // The node is nested as ModifyDataSet inside a ReportChangeIndex result, and only that
            // wrapped entry is returned. The individual results in pacc.Result therefore never
            // appear in the output on their own, only as the lists stored in the node.
            return SeqModule.Singleton(ObjectIndexSearchResult<TContext>.NewReportChangeIndex(ReportChangeIndexNode<TContext>.NewModifyDataSet(new ModifyReportDataSetChangeIndexNode<TContext>(FSharpOption<TContext>.Some(ctx), idacc.Source, properties, triggers))));
        }
    }

    /// <summary>
    /// Five-argument closure that builds no result itself. It captures the context, flag, key
    /// identifier, folded field list and folded property in a KeyIndexBuilder, which produces the
    /// key entry once the positions are supplied. Callers can therefore treat the pair as one
    /// six-argument curried function.
    /// </summary>
    [Serializable]
    internal sealed class KeyIndexFactory<TContext> : OptimizedClosures.FSharpFunc<TContext, bool, Identifier, Folded<FSharpList<Identifier>, IEnumerable<ObjectIndexSearchResult<TContext>>>, Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>>
    {
        internal static readonly KeyIndexFactory<TContext> Instance = new KeyIndexFactory<TContext>();

        internal KeyIndexFactory()
        {
        }

        /// <summary>
        /// Each call allocates a new builder, and nothing is computed until the returned function
        /// is invoked.
        /// </summary>
        public override FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>> Invoke(TContext ctx, bool flag, Identifier id, Folded<FSharpList<Identifier>, IEnumerable<ObjectIndexSearchResult<TContext>>> fieldsacc, Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc)
        {
            return new KeyIndexBuilder<TContext>(this, ctx, flag, id, fieldsacc, pacc);
        }
    }

    /// <summary>
    /// Deferred half of KeyIndexFactory. Its public fields hold the arguments captured at factory
    /// time and are read only when Invoke runs.
    /// </summary>
    [Serializable]
    internal sealed class KeyIndexBuilder<TContext> : FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>
    {
        public KeyIndexFactory<TContext> Factory;
        public TContext ctx;
        public bool flag;
        public Identifier id;
        public Folded<FSharpList<Identifier>, IEnumerable<ObjectIndexSearchResult<TContext>>> fieldsacc;
        public Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc;

        internal KeyIndexBuilder(KeyIndexFactory<TContext> factory, TContext ctx, bool flag, Identifier id, Folded<FSharpList<Identifier>, IEnumerable<ObjectIndexSearchResult<TContext>>> fieldsacc, Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc)
        {
            Factory = factory;
            this.ctx = ctx;
            this.flag = flag;
            this.id = id;
            this.fieldsacc = fieldsacc;
            this.pacc = pacc;
        }

        public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(ImmutableArray<Position> p)
        {
            // Rebuilds the Key syntax value from the captured flag, the identifier, the field list
            // from fieldsacc.Source and the property from pacc.Source, so the node can carry it as
            // Some.
            Key key = Key.NewKey(new ValueTuple<bool, Identifier, FSharpList<Identifier>, Property, ImmutableArray<Position>>(flag, id, fieldsacc.Source, pacc.Source, ImmutableArray<Position>.Empty));
            FSharpList<PropertyIndexNode<TContext>> properties = findProperties<TContext>(pacc.Result);
            // Unlike the field builders, this builder gathers no trigger list. The node gets the
            // property nodes, the identifier, the field list, the Key and the flag.
            return SeqModule.Singleton(ObjectIndexSearchResult<TContext>.NewKeyIndex(new KeyIndexNode<TContext>(FSharpOption<TContext>.Some(ctx), id, fieldsacc.Source, properties, FSharpOption<Key>.Some(key), flag)));
        }
    }

    /// <summary>
    /// Closure over the context, a field header tuple, the folded type definition, the folded
    /// property and the positions. Because the positions arrive as an argument here, no separate
    /// factory step is needed.
    /// </summary>
    [Serializable]
    internal sealed class FieldIndexBuilder<TContext> : OptimizedClosures.FSharpFunc<TContext, Tuple<int, bool, Identifier, TypeDefinition>, Folded<TypeDefinition, IEnumerable<ObjectIndexSearchResult<TContext>>>, Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>>, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>
    {
        internal static readonly FieldIndexBuilder<TContext> Instance = new FieldIndexBuilder<TContext>();

        internal FieldIndexBuilder()
        {
        }

        public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(TContext ctx, Tuple<int, bool, Identifier, TypeDefinition> header, Folded<TypeDefinition, IEnumerable<ObjectIndexSearchResult<TContext>>> tdacc, Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc, ImmutableArray<Position> p)
        {
            // The Field syntax value keeps the whole header tuple together with pacc.Source and
            // the positions p. The node therefore carries both the unpacked parts below and the
            // complete field.
            Field field = Field.NewField(new ValueTuple<Tuple<int, bool, Identifier, TypeDefinition>, Property, ImmutableArray<Position>>(header, pacc.Source, p));
            // The header is laid out as (number, flag, name, type definition). For a header (3,
            // true, n, td), the node gets name n, number 3 and flag true, while td reaches the
            // node only inside the Field value.
            Identifier name = header.Item3;
            int number = header.Item1;
            bool flag = header.Item2;
            FSharpList<PropertyIndexNode<TContext>> properties = findProperties<TContext>(pacc.Result);
            FSharpList<TriggerIndexNode<TContext>> triggers = findTriggers<TContext>(pacc.Result);
            // The type definition node comes from tdacc.Result, the results folded for the field's
            // type, and not from header.Item4.
            TypeDefinitionIndexNode<TContext> typeDefinition = findTypeDefinition<TContext>(tdacc.Result);
            return SeqModule.Singleton(ObjectIndexSearchResult<TContext>.NewFieldIndex(new FieldIndexNode<TContext>(FSharpOption<TContext>.Some(ctx), name, typeDefinition, properties, triggers, FSharpOption<Field>.Some(field), flag, number)));
        }
    }

    /// <summary>
    /// Four-argument closure for a field modification: the folded identifier, the folded property
    /// and the positions. Both its properties and its triggers are drawn from the same property
    /// results.
    /// </summary>
    [Serializable]
    internal sealed class FieldModificationIndexBuilder<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<Identifier, IEnumerable<ObjectIndexSearchResult<TContext>>>, Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>>, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>
    {
        internal static readonly FieldModificationIndexBuilder<TContext> Instance = new FieldModificationIndexBuilder<TContext>();

        internal FieldModificationIndexBuilder()
        {
        }

        public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(TContext ctx, Folded<Identifier, IEnumerable<ObjectIndexSearchResult<TContext>>> idacc, Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc, ImmutableArray<Position> p)
        {
            // NewFieldModification stores only the identifier, the property and the positions,
            // with no number, flag or type. This node therefore has fewer parts than
            // FieldIndexNode.
            Field field = Field.NewFieldModification(new ValueTuple<Identifier, Property, ImmutableArray<Position>>(idacc.Source, pacc.Source, p));
            FSharpList<PropertyIndexNode<TContext>> properties = findProperties<TContext>(pacc.Result);
            FSharpList<TriggerIndexNode<TContext>> triggers = findTriggers<TContext>(pacc.Result);
            return SeqModule.Singleton(ObjectIndexSearchResult<TContext>.NewFieldModificationIndex(new FieldModificationIndexNode<TContext>(FSharpOption<TContext>.Some(ctx), idacc.Source, properties, triggers, FSharpOption<Field>.Some(field))));
        }
    }

    /// <summary>
    /// Has the same two-stage shape as KeyIndexFactory. The five arguments, including an optional
    /// number, are captured in a FieldGroupIndexBuilder that runs when the positions arrive.
    /// </summary>
    [Serializable]
    internal sealed class FieldGroupIndexFactory<TContext> : OptimizedClosures.FSharpFunc<TContext, FSharpOption<int>, Identifier, Folded<FSharpList<Identifier>, IEnumerable<ObjectIndexSearchResult<TContext>>>, Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>>
    {
        internal static readonly FieldGroupIndexFactory<TContext> Instance = new FieldGroupIndexFactory<TContext>();

        internal FieldGroupIndexFactory()
        {
        }

        public override FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>> Invoke(TContext ctx, FSharpOption<int> no, Identifier id, Folded<FSharpList<Identifier>, IEnumerable<ObjectIndexSearchResult<TContext>>> fieldsacc, Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc)
        {
            return new FieldGroupIndexBuilder<TContext>(this, ctx, no, id, fieldsacc, pacc);
        }
    }

    /// <summary>
    /// Deferred half of FieldGroupIndexFactory, holding the captured arguments in public fields.
    /// </summary>
    [Serializable]
    internal sealed class FieldGroupIndexBuilder<TContext> : FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>
    {
        public FieldGroupIndexFactory<TContext> Factory;
        public TContext ctx;
        public FSharpOption<int> no;
        public Identifier id;
        public Folded<FSharpList<Identifier>, IEnumerable<ObjectIndexSearchResult<TContext>>> fieldsacc;
        public Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc;

        internal FieldGroupIndexBuilder(FieldGroupIndexFactory<TContext> factory, TContext ctx, FSharpOption<int> no, Identifier id, Folded<FSharpList<Identifier>, IEnumerable<ObjectIndexSearchResult<TContext>>> fieldsacc, Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc)
        {
            Factory = factory;
            this.ctx = ctx;
            this.no = no;
            this.id = id;
            this.fieldsacc = fieldsacc;
            this.pacc = pacc;
        }

        public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(ImmutableArray<Position> p)
        {
            // The node is built from the context, the identifier, the field list from
            // fieldsacc.Source and the property nodes, and no trigger list is collected.
            FSharpList<PropertyIndexNode<TContext>> properties = findProperties<TContext>(pacc.Result);
            return SeqModule.Singleton(ObjectIndexSearchResult<TContext>.NewFieldGroupIndex(new FieldGroupIndexNode<TContext>(FSharpOption<TContext>.Some(ctx), id, fieldsacc.Source, properties)));
        }
    }

    /// <summary>
    /// Factory for field group modifications. Alongside the context and the folded property, it
    /// captures the folded group identifier, the FieldGroupModification value and the folded field
    /// list in a FieldGroupModificationIndexBuilder.
    /// </summary>
    [Serializable]
    internal sealed class FieldGroupModificationIndexFactory<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<Identifier, IEnumerable<ObjectIndexSearchResult<TContext>>>, FieldGroupModification, Folded<FSharpList<Identifier>, IEnumerable<ObjectIndexSearchResult<TContext>>>, Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>>
    {
        internal static readonly FieldGroupModificationIndexFactory<TContext> Instance = new FieldGroupModificationIndexFactory<TContext>();

        internal FieldGroupModificationIndexFactory()
        {
        }

        public override FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>> Invoke(TContext ctx, Folded<Identifier, IEnumerable<ObjectIndexSearchResult<TContext>>> idacc, FieldGroupModification fgm, Folded<FSharpList<Identifier>, IEnumerable<ObjectIndexSearchResult<TContext>>> fieldsacc, Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc)
        {
            return new FieldGroupModificationIndexBuilder<TContext>(this, ctx, idacc, fgm, fieldsacc, pacc);
        }
    }

    /// <summary>
    /// Deferred half of FieldGroupModificationIndexFactory, holding the captured arguments in
    /// public fields.
    /// </summary>
    [Serializable]
    internal sealed class FieldGroupModificationIndexBuilder<TContext> : FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>
    {
        public FieldGroupModificationIndexFactory<TContext> Factory;
        public TContext ctx;
        public Folded<Identifier, IEnumerable<ObjectIndexSearchResult<TContext>>> idacc;
        public FieldGroupModification fgm;
        public Folded<FSharpList<Identifier>, IEnumerable<ObjectIndexSearchResult<TContext>>> fieldsacc;
        public Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc;

        internal FieldGroupModificationIndexBuilder(FieldGroupModificationIndexFactory<TContext> factory, TContext ctx, Folded<Identifier, IEnumerable<ObjectIndexSearchResult<TContext>>> idacc, FieldGroupModification fgm, Folded<FSharpList<Identifier>, IEnumerable<ObjectIndexSearchResult<TContext>>> fieldsacc, Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc)
        {
            Factory = factory;
            this.ctx = ctx;
            this.idacc = idacc;
            this.fgm = fgm;
            this.fieldsacc = fieldsacc;
            this.pacc = pacc;
        }

        public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(ImmutableArray<Position> p)
        {
            // The node takes its identifier from idacc.Source and its field list from
            // fieldsacc.Source, and its property nodes come from pacc.Result.
            FSharpList<PropertyIndexNode<TContext>> properties = findProperties<TContext>(pacc.Result);
            return SeqModule.Singleton(ObjectIndexSearchResult<TContext>.NewFieldGroupModificationIndex(new FieldGroupModificationIndexNode<TContext>(FSharpOption<TContext>.Some(ctx), idacc.Source, fieldsacc.Source, properties)));
        }
    }

    /// <summary>
    /// Closure for a query data item, taking its name, the referenced object, the folded query
    /// elements and the folded property.
    /// </summary>
    [Serializable]
    internal sealed class QueryDataItemIndexBuilder<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, ObjectReference, Folded<QueryElement, IEnumerable<ObjectIndexSearchResult<TContext>>>, Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>>, IEnumerable<ObjectIndexSearchResult<TContext>>>
    {
        internal static readonly QueryDataItemIndexBuilder<TContext> Instance = new QueryDataItemIndexBuilder<TContext>();

        internal QueryDataItemIndexBuilder()
        {
        }

        public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(TContext ctx, Identifier id, ObjectReference tref, Folded<QueryElement, IEnumerable<ObjectIndexSearchResult<TContext>>> qeacc, Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc)
        {
            FSharpList<PropertyIndexNode<TContext>> properties = findProperties<TContext>(pacc.Result);
            // findAbstractQueryElements turns the results folded for the child query elements into
            // the data item's element list. Because only the single data item entry is returned,
            // those child elements appear nested in the node rather than beside it.
            FSharpList<IAbstractQueryElementIndexNode<TContext>> elements = findAbstractQueryElements<TContext>(qeacc.Result);
            return SeqModule.Singleton(ObjectIndexSearchResult<TContext>.NewQueryDataItemIndex(new QueryDataItemIndexNode<TContext>(FSharpOption<TContext>.Some(ctx), properties, id, tref, elements, ImmutableArray<Position>.Empty)));
        }
    }

    /// <summary>
    /// Closure for a query column. fieldacc.Source is an optional identifier and is stored as it
    /// is, so a column with no source identifier yields a node holding None.
    /// </summary>
    [Serializable]
    internal sealed class QueryColumnIndexBuilder<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<FSharpOption<Identifier>, IEnumerable<ObjectIndexSearchResult<TContext>>>, Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>>, IEnumerable<ObjectIndexSearchResult<TContext>>>
    {
        internal static readonly QueryColumnIndexBuilder<TContext> Instance = new QueryColumnIndexBuilder<TContext>();

        internal QueryColumnIndexBuilder()
        {
        }

        public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(TContext ctx, Identifier id, Folded<FSharpOption<Identifier>, IEnumerable<ObjectIndexSearchResult<TContext>>> fieldacc, Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc)
        {
            FSharpList<PropertyIndexNode<TContext>> properties = findProperties<TContext>(pacc.Result);
            return SeqModule.Singleton(ObjectIndexSearchResult<TContext>.NewQueryColumnIndex(new QueryColumnIndexNode<TContext>(FSharpOption<TContext>.Some(ctx), properties, id, fieldacc.Source)));
        }
    }

    /// <summary>
    /// Emits a QueryFilterIndex entry built from the context, the property nodes, the given
    /// identifier and the folded identifier in fieldacc.Source.
    /// </summary>
    [Serializable]
    internal sealed class QueryElementTypeVisitor<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<Identifier, IEnumerable<ObjectIndexSearchResult<TContext>>>, Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>>, IEnumerable<ObjectIndexSearchResult<TContext>>>
    {
        internal static readonly QueryElementTypeVisitor<TContext> Instance = new QueryElementTypeVisitor<TContext>();

        internal QueryElementTypeVisitor()
        {
        }

        public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(TContext ctx, Identifier id, Folded<Identifier, IEnumerable<ObjectIndexSearchResult<TContext>>> fieldacc, Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc)
        {
            FSharpList<PropertyIndexNode<TContext>> properties = findProperties<TContext>(pacc.Result);
            return SeqModule.Singleton(ObjectIndexSearchResult<TContext>.NewQueryFilterIndex(new QueryFilterIndexNode<TContext>(FSharpOption<TContext>.Some(ctx), properties, id, fieldacc.Source)));
        }
    }

    [Serializable]
    internal sealed partial class QueryPortIndexBuilder<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, ObjectReference, Folded<XmlPortNode, IEnumerable<ObjectIndexSearchResult<TContext>>>, Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>>, IEnumerable<ObjectIndexSearchResult<TContext>>>
    {
        /// <summary>
        /// Stateless, so this one instance per TContext is shared by every call.
        /// </summary>
        internal static readonly QueryPortIndexBuilder<TContext> Instance = new QueryPortIndexBuilder<TContext>();

        internal QueryPortIndexBuilder()
        {
        }

        /// <summary>
        /// A table element: its entry (with its properties) first, then the results of its child
        /// nodes, then its property results.
        /// </summary>
        public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(TContext ctx, Identifier name, ObjectReference table, Folded<XmlPortNode, IEnumerable<ObjectIndexSearchResult<TContext>>> nacc, Folded<Property, IEnumerable<ObjectIndexSearchResult<TContext>>> pacc)
        {
            // The property list and the trigger list are both derived from pacc.Result. That same
            // sequence is appended after the entry, so the property results appear both inside the
            // entry and as top-level results.
            FSharpList<PropertyIndexNode<TContext>> properties = findProperties<TContext>(pacc.Result);
            // The entry's child node list is left empty, and the child results in nacc.Result are
            // returned beside it rather than nested inside it.
            var entry = ObjectIndexSearchResult<TContext>.NewXmlPortTableElementIndex(new XmlPortTableElementIndexNode<TContext>(FSharpOption<TContext>.Some(ctx), properties, findTriggers<TContext>(pacc.Result), name, table, FSharpList<IAbstractXmlPortIndexNode<TContext>>.Empty));
            // SeqModule.Append is lazy, so nacc.Result and pacc.Result are enumerated only when
            // the caller walks the returned sequence.
            return SeqModule.Append(SeqModule.Singleton(entry), SeqModule.Append(nacc.Result, pacc.Result));
        }
    }
}
