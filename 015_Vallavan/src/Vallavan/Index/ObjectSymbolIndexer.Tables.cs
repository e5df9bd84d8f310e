/*
 * Multi-argument F# closures that a folder calls with the container level, the parts of a syntax
 * node and Folded accumulators for its children. Each closure stamps options.context on the index
 * node it creates. The key, field group, report column and query data item builders return a
 * function that waits for the position array, so their node is built only when that last argument
 * arrives. Nodes take their properties and triggers from the property accumulator's results
 * through AllProperties and AllTriggers, and NodeThen also passes those results on after the node.
 * Child entries therefore appear both inside the node and in the flat result stream.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;
using SymbolResults = System.Collections.Generic.IEnumerable<Vallavan.Index.ObjectIndexSearchResult<Vallavan.Index.SymbolContext>>;
using PropertyAcc = Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Index.ObjectIndexSearchResult<Vallavan.Index.SymbolContext>>>;
using IdentifierListAcc = Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Identifier>, System.Collections.Generic.IEnumerable<Vallavan.Index.ObjectIndexSearchResult<Vallavan.Index.SymbolContext>>>;

namespace Vallavan.Index;

/// Indexers for properties without a value, table keys, fields and field groups, report columns
/// and query data items and columns. Each yields its own node first, then the results folded
/// from its children.
public static partial class ObjectSymbolIndexer
{
    /// <summary>
    /// Keeps every PropertyIndex entry, whatever its name, in input order, and skips all other
    /// cases; empty input gives an empty list.
    /// </summary>
    static FSharpList<PropertyIndexNode<SymbolContext>> AllProperties(SymbolResults results) =>
        ListModule.OfSeq(results.OfType<ObjectIndexSearchResult<SymbolContext>.PropertyIndex>().Select(p => p.Item));

    /// <summary>
    /// Same as AllProperties, for TriggerIndex entries.
    /// </summary>
    static FSharpList<TriggerIndexNode<SymbolContext>> AllTriggers(SymbolResults results) =>
        ListModule.OfSeq(results.OfType<ObjectIndexSearchResult<SymbolContext>.TriggerIndex>().Select(t => t.Item));

    /// <summary>
    /// An iterator, so nothing runs until it is enumerated, and each sequence in rest is read again
    /// on every enumeration. With node N and rest [a, b] and [c], it yields N, a, b, c; with no
    /// rest it yields only N.
    /// </summary>
    static SymbolResults NodeThen(ObjectIndexSearchResult<SymbolContext> node, params SymbolResults[] rest)
    {
        yield return node;
        foreach (var results in rest)
            foreach (var result in results)
                yield return result;
    }

    /// <summary>A property written without a value is searched in context like the others.</summary>
    internal sealed class IndexSearchInvoker : OptimizedClosures.FSharpFunc<ContainerLevel, Property, Identifier, ImmutableArray<Position>, SymbolResults>
    {
        /// <summary>
        /// Read on every Invoke, so assigning this field changes what later calls use.
        /// </summary>
        public ObjectSymbolIndexOptions options;

        internal IndexSearchInvoker(ObjectSymbolIndexOptions options) => this.options = options;

        /// <summary>
        /// Passes the folder's four arguments straight to SearchPropertyInContext together with the
        /// stored options.
        /// </summary>
        public override SymbolResults Invoke(ContainerLevel ctx, Property node, Identifier k, ImmutableArray<Position> p) =>
            SearchPropertyInContext(options, ctx, node, k, p);
    }

    internal sealed class KeyIndexBuilder : OptimizedClosures.FSharpFunc<ContainerLevel, bool, Identifier, IdentifierListAcc, PropertyAcc, FSharpFunc<ImmutableArray<Position>, SymbolResults>>
    {
        public ObjectSymbolIndexOptions options;

        internal KeyIndexBuilder(ObjectSymbolIndexOptions options) => this.options = options;

        /// <summary>
        /// The returned function builds the key node; the container level is not used in building
        /// it.
        /// </summary>
        public override FSharpFunc<ImmutableArray<Position>, SymbolResults> Invoke(ContainerLevel ctx, bool enabled, Identifier id, IdentifierListAcc fieldsacc, PropertyAcc pacc)
        {
            // Copied to a local so the returned function keeps the options held at this call, even
            // if the field is reassigned before the positions arrive.
            var options = this.options;
            return FuncConvert.FromFunc<ImmutableArray<Position>, SymbolResults>(p =>
            {
                // Reassembles a Key syntax value from the arguments, taking the field list and
                // property list from each accumulator's Source, so the index node carries the
                // syntax along with the folded results.
                var key = Key.NewKey((enabled, id, fieldsacc.Source, pacc.Source, p));
                var node = new KeyIndexNode<SymbolContext>(id, FSharpOption<SymbolContext>.Some(options.context))
                {
                    node = FSharpOption<Key>.Some(key),
                    fields = fieldsacc.Source,
                    enabled = enabled,
                    properties = AllProperties(pacc.Result),
                };
                // Only property results follow the key node; the field identifiers appear in the
                // node's fields list.
                return NodeThen(ObjectIndexSearchResult<SymbolContext>.NewKeyIndex(node), pacc.Result);
            });
        }
    }

    internal sealed class FieldIndexBuilder : OptimizedClosures.FSharpFunc<ContainerLevel, Tuple<int, Identifier, TypeDefinition>, Folded<TypeDefinition, SymbolResults>, PropertyAcc, ImmutableArray<Position>, SymbolResults>
    {
        public ObjectSymbolIndexOptions options;

        internal FieldIndexBuilder(ObjectSymbolIndexOptions options) => this.options = options;

        /// <summary>
        /// header.Item1 becomes the field's index and header.Item2 its name. No Field syntax is
        /// rebuilt here, so node stays None, and enabled is set to true.
        /// </summary>
        public override SymbolResults Invoke(ContainerLevel ctx, Tuple<int, Identifier, TypeDefinition> header, Folded<TypeDefinition, SymbolResults> tdacc, PropertyAcc pacc, ImmutableArray<Position> p)
        {
            // The field's type is the first type node folded from its type definition; nested
            // type nodes follow the field in the results.
            var node = new FieldIndexNode<SymbolContext>(header.Item2, FSharpOption<SymbolContext>.Some(options.context))
            {
                typeDefinition = FirstTypeDefinitionNode(tdacc.Result),
                node = FSharpOption<Field>.None,
                index = header.Item1,
                enabled = true,
                properties = AllProperties(pacc.Result),
                triggers = AllTriggers(pacc.Result),
            };
            // Order: the field node, then the type definition results, then the property results.
            return NodeThen(ObjectIndexSearchResult<SymbolContext>.NewFieldIndex(node), tdacc.Result, pacc.Result);
        }
    }

    internal sealed class FieldGroupIndexBuilder : OptimizedClosures.FSharpFunc<ContainerLevel, FSharpOption<int>, Identifier, IdentifierListAcc, PropertyAcc, FSharpFunc<ImmutableArray<Position>, SymbolResults>>
    {
        public ObjectSymbolIndexOptions options;

        internal FieldGroupIndexBuilder(ObjectSymbolIndexOptions options) => this.options = options;

        /// <summary>
        /// The node holds the group's field list from fieldsacc.Source plus its properties; the
        /// group number is not stored on it.
        /// </summary>
        public override FSharpFunc<ImmutableArray<Position>, SymbolResults> Invoke(ContainerLevel ctx, FSharpOption<int> no, Identifier id, IdentifierListAcc fieldsacc, PropertyAcc pacc)
        {
            var options = this.options;
            return FuncConvert.FromFunc<ImmutableArray<Position>, SymbolResults>(p =>
            {
                var node = new FieldGroupIndexNode<SymbolContext>(fieldsacc.Source, id, FSharpOption<SymbolContext>.Some(options.context))
                {
                    properties = AllProperties(pacc.Result),
                };
                // The group node, then its property results.
                return NodeThen(ObjectIndexSearchResult<SymbolContext>.NewFieldGroupIndex(node), pacc.Result);
            });
        }
    }

    internal sealed class ReportColumnIndexBuilder : OptimizedClosures.FSharpFunc<ContainerLevel, Identifier, Folded<Expression, SymbolResults>, PropertyAcc, Position, FSharpFunc<ImmutableArray<Position>, SymbolResults>>
    {
        public ObjectSymbolIndexOptions options;

        internal ReportColumnIndexBuilder(ObjectSymbolIndexOptions options) => this.options = options;

        /// <summary>
        /// ep is the position of the column's source expression and is stored next to eacc.Source
        /// on the node.
        /// </summary>
        public override FSharpFunc<ImmutableArray<Position>, SymbolResults> Invoke(ContainerLevel ctx, Identifier id, Folded<Expression, SymbolResults> eacc, PropertyAcc pacc, Position ep)
        {
            var options = this.options;
            return FuncConvert.FromFunc<ImmutableArray<Position>, SymbolResults>(p =>
            {
                var node = new ReportColumnIndexNode<SymbolContext>(id, FSharpOption<SymbolContext>.Some(options.context))
                {
                    sourceExpression = eacc.Source,
                    sourceExpressionPosition = ep,
                    properties = AllProperties(pacc.Result),
                    triggers = AllTriggers(pacc.Result),
                };
                // Order: the column node, then the source expression results, then the property
                // results.
                return NodeThen(ObjectIndexSearchResult<SymbolContext>.NewReportColumnIndex(node), eacc.Result, pacc.Result);
            });
        }
    }

    internal sealed class QueryElementIndexer : OptimizedClosures.FSharpFunc<ContainerLevel, Identifier, ObjectReference, Folded<QueryElement, SymbolResults>, PropertyAcc, FSharpFunc<ImmutableArray<Position>, SymbolResults>>
    {
        public ObjectSymbolIndexOptions options;

        internal QueryElementIndexer(ObjectSymbolIndexOptions options) => this.options = options;

        /// <summary>
        /// tref is the object the data item reads from; it is stored as oref.
        /// </summary>
        public override FSharpFunc<ImmutableArray<Position>, SymbolResults> Invoke(ContainerLevel ctx, Identifier id, ObjectReference tref, Folded<QueryElement, SymbolResults> qeacc, PropertyAcc pacc)
        {
            var options = this.options;
            return FuncConvert.FromFunc<ImmutableArray<Position>, SymbolResults>(p =>
            {
                // Every query element folded below this data item, nested ones included; those
                // held by a nested data item are then dropped, leaving the direct children.
                var all = qeacc.Result.Select(r => r switch
                {
                    ObjectIndexSearchResult<SymbolContext>.QueryDataItemIndex d => (IAbstractQueryElementIndexNode<SymbolContext>)d.Item,
                    ObjectIndexSearchResult<SymbolContext>.QueryColumnIndex c => c.Item,
                    ObjectIndexSearchResult<SymbolContext>.QueryFilterIndex f => f.Item,
                    _ => null,
                }).Where(e => e != null).ToList();
                // Reference equality keeps distinct elements apart even if their contents compare
                // equal. For example, if all holds data item B and column c, and B.subitems
                // contains c, then nested is {c} and this item's subitems become [B].
                var nested = new HashSet<IAbstractQueryElementIndexNode<SymbolContext>>(
                    all.OfType<QueryDataItemIndexNode<SymbolContext>>().SelectMany(d => d.subitems), System.Collections.Generic.ReferenceEqualityComparer.Instance);
                var node = new QueryDataItemIndexNode<SymbolContext>(id, FSharpOption<SymbolContext>.Some(options.context))
                {
                    id = id,
                    oref = tref,
                    subitems = ListModule.OfSeq(all.Where(e => !nested.Contains(e))),
                    properties = AllProperties(pacc.Result),
                };
                // Every query element result follows the data item node, nested ones included,
                // then the property results.
                return NodeThen(ObjectIndexSearchResult<SymbolContext>.NewQueryDataItemIndex(node), qeacc.Result, pacc.Result);
            });
        }
    }

    internal sealed class QueryColumnIndexBuilder : OptimizedClosures.FSharpFunc<ContainerLevel, Identifier, Folded<FSharpOption<Identifier>, SymbolResults>, PropertyAcc, ImmutableArray<Position>, SymbolResults>
    {
        public ObjectSymbolIndexOptions options;

        internal QueryColumnIndexBuilder(ObjectSymbolIndexOptions options) => this.options = options;

        /// <summary>
        /// field comes from the optional identifier in fieldacc.Source. dataItemTable starts as
        /// None, and nothing in this builder fills it.
        /// </summary>
        public override SymbolResults Invoke(ContainerLevel ctx, Identifier id, Folded<FSharpOption<Identifier>, SymbolResults> fieldacc, PropertyAcc pacc, ImmutableArray<Position> p)
        {
            var node = new QueryColumnIndexNode<SymbolContext>(id, FSharpOption<SymbolContext>.Some(options.context))
            {
                properties = AllProperties(pacc.Result),
                field = fieldacc.Source,
                dataItemTable = FSharpOption<ObjectReference>.None,
            };
            // Only property results follow the column node; fieldacc's results are not emitted.
            return NodeThen(ObjectIndexSearchResult<SymbolContext>.NewQueryColumnIndex(node), pacc.Result);
        }
    }
}
