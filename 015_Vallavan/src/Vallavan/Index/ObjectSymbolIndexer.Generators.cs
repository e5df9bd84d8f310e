/*
 * Builds single property index entries and supplies F# function objects that pick procedure or
 * property entries out of a stream of ObjectIndexSearchResult values. The selectors turn each
 * result into a value option: ValueSome for the matching case, ValueNone otherwise. The flatten
 * generator then keeps only the ValueSome items, in order. Name matching throughout uses ordinal,
 * case-insensitive comparison.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Index;

public static partial class ObjectSymbolIndexer
{
    /// <summary>
    /// Each call allocates its own empty condition and table-relation lists, so entries built by
    /// separate calls never share list objects.
    /// </summary>
    static PropertyIndexNode<SymbolContext> PropertyNode(ObjectSymbolIndexOptions options, Property node, Identifier k) =>
        new PropertyIndexNode<SymbolContext>(k, FSharpOption<SymbolContext>.Some(options.context))
        {
            node = node,
            conditions = new List<ConditionIndexNode<SymbolContext>>(),
            tableRelations = new List<TableRelationIndexNode<SymbolContext>>(),
        };

    /// <summary>The one property entry for a property named k.</summary>
    internal sealed class PropertyIndexSearchGenerator(ObjectSymbolIndexOptions options, ContainerLevel ctx, Property node, Identifier k, int pc, ObjectIndexSearchResult<SymbolContext> current)
        : IEnumerable<ObjectIndexSearchResult<SymbolContext>>
    {
        public IEnumerator<ObjectIndexSearchResult<SymbolContext>> GetEnumerator()
        {
            // As an iterator this builds nothing until the first MoveNext, and each GetEnumerator
            // call builds a new node, so enumerating twice gives two distinct node objects made
            // from the same inputs.
            yield return ObjectIndexSearchResult<SymbolContext>.NewPropertyIndex(PropertyNode(options, node, k));
        }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    internal sealed class PropertyIndexSingleGenerator(ObjectSymbolIndexOptions options, Property node, Identifier k, int pc, ObjectIndexSearchResult<SymbolContext> current)
        : IEnumerable<ObjectIndexSearchResult<SymbolContext>>
    {
        public IEnumerator<ObjectIndexSearchResult<SymbolContext>> GetEnumerator()
        {
            // Yields the same single entry as the search generator; this form takes no container
            // level.
            yield return ObjectIndexSearchResult<SymbolContext>.NewPropertyIndex(PropertyNode(options, node, k));
        }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    internal sealed class ProcedureNodeSelector : FSharpFunc<ObjectIndexSearchResult<SymbolContext>, FSharpValueOption<ProcedureIndexNode<SymbolContext>>>
    {
        /// <summary>
        /// The selector holds no state, so this one shared instance serves every call.
        /// </summary>
        internal static readonly ProcedureNodeSelector Instance = new ProcedureNodeSelector();
        /// <summary>
        /// The result has the per-element value-option shape that choose-style F# functions expect.
        /// </summary>
        public override FSharpValueOption<ProcedureIndexNode<SymbolContext>> Invoke(ObjectIndexSearchResult<SymbolContext> r) =>
            r is ObjectIndexSearchResult<SymbolContext>.ProcedureIndex p
                ? FSharpValueOption<ProcedureIndexNode<SymbolContext>>.NewValueSome(p.Item)
                : FSharpValueOption<ProcedureIndexNode<SymbolContext>>.ValueNone;
    }

    /// <summary>The procedures among the selected results, in order.</summary>
    internal sealed class ProcedureNodeFlattenGenerator(IEnumerable<FSharpValueOption<ProcedureIndexNode<SymbolContext>>> xs, object e, int pc, ProcedureIndexNode<SymbolContext> current)
        : IEnumerable<ProcedureIndexNode<SymbolContext>>
    {
        /// <summary>
        /// Lazy and order-preserving: for example [ValueSome a, ValueNone, ValueSome b] yields a
        /// then b, and xs is read again on each new enumeration.
        /// </summary>
        public IEnumerator<ProcedureIndexNode<SymbolContext>> GetEnumerator() => xs.Where(x => x.IsSome).Select(x => x.Item).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The property entries of that name (ignoring case) among the results.</summary>
    internal sealed class PropertyNameFilter(string name) : FSharpFunc<IEnumerable<ObjectIndexSearchResult<SymbolContext>>, FSharpList<PropertyIndexNode<SymbolContext>>>
    {
        /// <summary>
        /// Eager: the whole input is read into an F# list at once. OfType skips every non-property
        /// case. For name "Caption", both "caption" and "CAPTION" pass, and no match gives the
        /// empty list.
        /// </summary>
        public override FSharpList<PropertyIndexNode<SymbolContext>> Invoke(IEnumerable<ObjectIndexSearchResult<SymbolContext>> results) =>
            ListModule.OfSeq(results.OfType<ObjectIndexSearchResult<SymbolContext>.PropertyIndex>()
                .Select(p => p.Item)
                .Where(p => string.Equals(p.identifier.Name, name, StringComparison.OrdinalIgnoreCase)));
    }

    /// <summary>True for a property whose name is one of the names (ignoring case).</summary>
    internal sealed class PropertyNameListMatcher(FSharpList<string> names) : FSharpFunc<PropertyIndexNode<SymbolContext>, bool>
    {
        /// <summary>
        /// An empty names list matches no property.
        /// </summary>
        public override bool Invoke(PropertyIndexNode<SymbolContext> p) =>
            names.Any(n => string.Equals(n, p.identifier.Name, StringComparison.OrdinalIgnoreCase));
    }

    internal sealed class PropertySelectorAlternative : FSharpFunc<ObjectIndexSearchResult<SymbolContext>, FSharpValueOption<PropertyIndexNode<SymbolContext>>>
    {
        internal static readonly PropertySelectorAlternative Instance = new PropertySelectorAlternative();
        /// <summary>
        /// Property counterpart of the procedure selector.
        /// </summary>
        public override FSharpValueOption<PropertyIndexNode<SymbolContext>> Invoke(ObjectIndexSearchResult<SymbolContext> r) =>
            r is ObjectIndexSearchResult<SymbolContext>.PropertyIndex p
                ? FSharpValueOption<PropertyIndexNode<SymbolContext>>.NewValueSome(p.Item)
                : FSharpValueOption<PropertyIndexNode<SymbolContext>>.ValueNone;
    }
}
