/*
 * Implements the name searches of an object symbol index node as lazy sequences. Each class
 * overrides Results with a LINQ query over the node, and ResultSequence hands that query's
 * enumerator out, so the node is queried on every enumeration rather than at construction. Single
 * lookups go through OptionToSeq and are wrapped in the matching ObjectIndexSearchResult case.
 * Changes are matched by scanning with the case-insensitive Named test. NameSearchResultSequence
 * chains several of these searches into one sequence.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Syntax;

namespace GraphTraversal;

/// <summary>The name searches of ObjectSymbolIndexNode.Search, each a lazy sequence of results.</summary>
internal static partial class IndexSearchHelpers
{
    /// <summary>A lazy sequence over an iterator; the trailing constructor arguments are the start state (enumerator, pc, current).</summary>
    internal abstract class ResultSequence : IEnumerable<ObjectIndexSearchResult<SymbolContext>>
    {
        protected abstract IEnumerable<ObjectIndexSearchResult<SymbolContext>> Results();
        /// <summary>
        /// Results is called again on each GetEnumerator, so a sequence can be enumerated more than
        /// once and reflects the node at that moment.
        /// </summary>
        public IEnumerator<ObjectIndexSearchResult<SymbolContext>> GetEnumerator() => Results().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// An ordinal comparison that ignores case: "Foo" and "FOO" match, and no culture rules apply.
    /// </summary>
    static bool Named(Identifier id, string name) => string.Equals(id.Name, name, System.StringComparison.OrdinalIgnoreCase);

    internal sealed class OptionToSeqFactory : FSharpTypeFunc
    {
        internal static readonly OptionToSeqFactory Instance = new OptionToSeqFactory();
        /// <summary>
        /// When specialized to a type T, yields an F# function from an option of T to a sequence of
        /// T, built from OptionToSeq.
        /// </summary>
        public override object Specialize<T>() => FSharpFunc<FSharpOption<T>, IEnumerable<T>>.FromConverter(OptionToSeq);
    }

    internal sealed class IdentifierTextSelector : FSharpFunc<Identifier, string>
    {
        internal static readonly IdentifierTextSelector Instance = new IdentifierTextSelector();
        /// <summary>
        /// Maps an identifier to its Name; one shared instance.
        /// </summary>
        public override string Invoke(Identifier id) => id.Name;
    }

    internal sealed class IdentifierNameSelector : FSharpFunc<Identifier, string>
    {
        internal static readonly IdentifierNameSelector Instance = new IdentifierNameSelector();
        /// <summary>
        /// Also maps an identifier to its Name; one shared instance.
        /// </summary>
        public override string Invoke(Identifier id) => id.Name;
    }

    /// <summary>The keys whose fields start with the searched fields.</summary>
    internal sealed class KeySearchResultSequence(ObjectSymbolIndexNode node, FSharpFunc<Identifier, string> text, FSharpList<string> key, IEnumerator<ObjectIndexSearchResult<SymbolContext>> e, int pc, ObjectIndexSearchResult<SymbolContext> current) : ResultSequence
    {
        /// <summary>
        /// The text function is applied to each field identifier before the prefix test, so it
        /// decides what text a key is compared by.
        /// </summary>
        protected override IEnumerable<ObjectIndexSearchResult<SymbolContext>> Results() =>
            node.data.keyMap.Values.Where(k => ListStartsWith(ListModule.Map(text, k.fields), key))
                .Select(ObjectIndexSearchResult<SymbolContext>.NewKeyIndex);
    }

    /// <summary>The procedures of that name; with the Global scope only the global ones.</summary>
    internal sealed class ProcedureSearchResultSequence(ObjectSymbolIndexNode node, ProcedureSearchScope scope, string name, IEnumerator<ObjectIndexSearchResult<SymbolContext>> e, int pc, ObjectIndexSearchResult<SymbolContext> current) : ResultSequence
    {
        /// <summary>
        /// With the Global scope only procedures whose IsGlobal is set pass; any other scope keeps
        /// every procedure that GetProcedures returns for the name.
        /// </summary>
        protected override IEnumerable<ObjectIndexSearchResult<SymbolContext>> Results() =>
            node.GetProcedures(name).Where(p => !scope.IsGlobal || p.IsGlobal).Select(ObjectIndexSearchResult<SymbolContext>.NewProcedureIndex);
    }

    internal sealed class FieldSearchResultSequence(ObjectSymbolIndexNode node, FSharpTypeFunc optionToSeq, string name, IEnumerator<ObjectIndexSearchResult<SymbolContext>> e, int pc, ObjectIndexSearchResult<SymbolContext> current) : ResultSequence
    {
        /// <summary>
        /// Looks the field up by name and wraps what TryGetField returns as a field result.
        /// </summary>
        protected override IEnumerable<ObjectIndexSearchResult<SymbolContext>> Results() =>
            OptionToSeq(node.TryGetField(name)).Select(ObjectIndexSearchResult<SymbolContext>.NewFieldIndex);
    }

    internal sealed class FieldIndexSearchResultSequence(ObjectSymbolIndexNode node, FSharpTypeFunc optionToSeq, int id, IEnumerator<ObjectIndexSearchResult<SymbolContext>> e, int pc, ObjectIndexSearchResult<SymbolContext> current) : ResultSequence
    {
        /// <summary>
        /// The same as the name search, but the field is looked up by its numeric id.
        /// </summary>
        protected override IEnumerable<ObjectIndexSearchResult<SymbolContext>> Results() =>
            OptionToSeq(node.TryGetField(id)).Select(ObjectIndexSearchResult<SymbolContext>.NewFieldIndex);
    }

    internal sealed class PageControlSearchResultSequence(ObjectSymbolIndexNode node, string name, int pc, ObjectIndexSearchResult<SymbolContext> current) : ResultSequence
    {
        /// <summary>
        /// Looks the page control up by name and wraps it as a page control result.
        /// </summary>
        protected override IEnumerable<ObjectIndexSearchResult<SymbolContext>> Results() =>
            OptionToSeq(node.TryGetPageControl(name)).Select(ObjectIndexSearchResult<SymbolContext>.NewPageControlIndex);
    }

    internal sealed class PageControlChangeSearchResultSequence(ObjectSymbolIndexNode node, string name, IEnumerator<ObjectIndexSearchResult<SymbolContext>> e, int pc, ObjectIndexSearchResult<SymbolContext> current) : ResultSequence
    {
        /// <summary>
        /// Control changes have no lookup by name, so every change is scanned and matched on its
        /// identifier, ignoring case; several changes with that name all appear.
        /// </summary>
        protected override IEnumerable<ObjectIndexSearchResult<SymbolContext>> Results() =>
            node.ControlChanges.Where(c => Named(((IDeclarationIndexNode<SymbolContext>)c).Identifier, name)).Select(ObjectIndexSearchResult<SymbolContext>.NewPageControlChangeIndex);
    }

    internal sealed class PageActionSearchResultSequence(ObjectSymbolIndexNode node, string name, int pc, ObjectIndexSearchResult<SymbolContext> current) : ResultSequence
    {
        /// <summary>
        /// Looks the page action up by name and wraps it as a page action result.
        /// </summary>
        protected override IEnumerable<ObjectIndexSearchResult<SymbolContext>> Results() =>
            OptionToSeq(node.TryGetPageAction(name)).Select(ObjectIndexSearchResult<SymbolContext>.NewPageActionIndex);
    }

    internal sealed class PageActionChangeSearchResultSequence(ObjectSymbolIndexNode node, string name, IEnumerator<ObjectIndexSearchResult<SymbolContext>> e, int pc, ObjectIndexSearchResult<SymbolContext> current) : ResultSequence
    {
        /// <summary>
        /// Action changes are scanned the same way as control changes, so every one whose name
        /// matches is returned.
        /// </summary>
        protected override IEnumerable<ObjectIndexSearchResult<SymbolContext>> Results() =>
            node.ActionChanges.Where(c => Named(((IDeclarationIndexNode<SymbolContext>)c).Identifier, name)).Select(ObjectIndexSearchResult<SymbolContext>.NewPageActionChangeIndex);
    }

    /// <summary>What other objects can reach by name: global procedures, fields, page controls and actions, enum values.</summary>
    internal sealed class NameSearchResultSequence(ObjectSymbolIndexNode node, string name, IEnumerator<ObjectIndexSearchResult<SymbolContext>> e1, IEnumerator<ObjectIndexSearchResult<SymbolContext>> e2, IEnumerator<ObjectIndexSearchResult<SymbolContext>> e3, IEnumerator<ObjectIndexSearchResult<SymbolContext>> e4, IEnumerator<ObjectIndexSearchResult<SymbolContext>> e5, int pc, ObjectIndexSearchResult<SymbolContext> current) : ResultSequence
    {
        /// <summary>
        /// Results come in a fixed order: global procedures, then field, page control, page action
        /// and enum value. Concat is lazy, so a later lookup runs only if the caller reads that
        /// far.
        /// </summary>
        protected override IEnumerable<ObjectIndexSearchResult<SymbolContext>> Results() =>
            new ProcedureSearchResultSequence(node, ProcedureSearchScope.Global, name, null, 0, null)
                .Concat(OptionToSeq(node.TryGetField(name)).Select(ObjectIndexSearchResult<SymbolContext>.NewFieldIndex))
                .Concat(OptionToSeq(node.TryGetPageControl(name)).Select(ObjectIndexSearchResult<SymbolContext>.NewPageControlIndex))
                .Concat(OptionToSeq(node.TryGetPageAction(name)).Select(ObjectIndexSearchResult<SymbolContext>.NewPageActionIndex))
                .Concat(OptionToSeq(node.TryGetEnumValue(name)).Select(ObjectIndexSearchResult<SymbolContext>.NewEnumValueIndex));
    }
}
