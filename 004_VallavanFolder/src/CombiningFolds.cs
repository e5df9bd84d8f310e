/*
 * Two immutable record-style holders of curried combiner functions, one for folding Query trees
 * and one for folding XmlPort trees, each taking a caller context c and producing a result r. Each
 * class keeps one internal readonly field per combiner and exposes it through a public property,
 * and the constructor sets all of them once, so an instance never changes after construction. Most
 * combiners take the context first, then child values already wrapped in Folded, then source
 * positions. The empty-list combiners take only the context. ToString renders the whole record
 * with F# structured formatting.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Core.OptionModule;

namespace Vallavan.Folder;

/// <summary>Combiner functions for folding a Query vallavan.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class QueryCombiners<c, r>
{
    /// <summary>
    /// Curried: it takes the context, then the folded element list, then the positions of that
    /// construct, and gives r. The field is hidden from the debugger, so the fElements property is
    /// shown in its place.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<c, FSharpFunc<Folded<QueryElement, r>, FSharpFunc<ImmutableArray<Position>, r>>> elementsCombiner;

    /// <summary>
    /// Gives the result for an element list with no elements; it takes only the context because
    /// there are no children or positions to pass.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<c, r> elementEmptyCombiner;

    /// <summary>
    /// Takes two folded QueryElement values and returns one r without any positions, so any
    /// position data must come from inside the folded values.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<c, FSharpFunc<Folded<QueryElement, r>, FSharpFunc<Folded<QueryElement, r>, r>>> elementSequenceCombiner;

    /// <summary>
    /// Pairs a folded AbstractQueryElement with the positions of the element that wraps it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<c, FSharpFunc<Folded<AbstractQueryElement, r>, FSharpFunc<ImmutableArray<Position>, r>>> abstractElementCombiner;

    /// <summary>
    /// This is the longest chain, applied in this order: context, identifier, object reference,
    /// folded nested elements, folded properties and positions. A caller that supplies fewer
    /// arguments gets back a partially applied FSharpFunc, not r.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<Folded<QueryElement, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>>>> queryDataItemCombiner;

    /// <summary>
    /// The column's second part is a folded optional identifier, so this combiner still receives a
    /// fold result when no identifier is present.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpOption<Identifier>, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> queryColumnCombiner;

    /// <summary>
    /// Has the same shape as queryColumnCombiner, except that the second part is a folded
    /// Identifier rather than an optional one.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> queryFilterCombiner;

    /// <summary>
    /// The CompilationMapping index gives this property's place in the record's field order.
    /// Indices 0 to 6 follow the constructor's parameter order.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpFunc<c, FSharpFunc<Folded<QueryElement, r>, FSharpFunc<ImmutableArray<Position>, r>>> fElements => elementsCombiner;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpFunc<c, r> fElementEmpty => elementEmptyCombiner;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpFunc<c, FSharpFunc<Folded<QueryElement, r>, FSharpFunc<Folded<QueryElement, r>, r>>> fElementSequence => elementSequenceCombiner;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpFunc<c, FSharpFunc<Folded<AbstractQueryElement, r>, FSharpFunc<ImmutableArray<Position>, r>>> fElement => abstractElementCombiner;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<Folded<QueryElement, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>>>> fQueryDataItem => queryDataItemCombiner;

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpOption<Identifier>, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fQueryColumn => queryColumnCombiner;

    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fQueryFilter => queryFilterCombiner;

    /// <summary>
    /// DynamicDependency keeps every public and non-public field and property of the open generic
    /// type from being trimmed. The reflection-based formatting in ToString reads these members.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(QueryCombiners<,>))]
    public QueryCombiners(
        FSharpFunc<c, FSharpFunc<Folded<QueryElement, r>, FSharpFunc<ImmutableArray<Position>, r>>> fElements,
        FSharpFunc<c, r> fElementEmpty,
        FSharpFunc<c, FSharpFunc<Folded<QueryElement, r>, FSharpFunc<Folded<QueryElement, r>, r>>> fElementSequence,
        FSharpFunc<c, FSharpFunc<Folded<AbstractQueryElement, r>, FSharpFunc<ImmutableArray<Position>, r>>> fElement,
        FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<Folded<QueryElement, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>>>> fQueryDataItem,
        FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpOption<Identifier>, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fQueryColumn,
        FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fQueryFilter)
    {
        // Each argument is stored exactly as given, with no null check, so a null combiner only
        // fails when a fold invokes it.
        elementsCombiner = fElements;
        elementEmptyCombiner = fElementEmpty;
        elementSequenceCombiner = fElementSequence;
        abstractElementCombiner = fElement;
        queryDataItemCombiner = fQueryDataItem;
        queryColumnCombiner = fQueryColumn;
        queryFilterCombiner = fQueryFilter;
    }

    /// <summary>
    /// Builds a formatter from the "%+A" format and applies it to this instance. The plus flag
    /// makes F# structured printing include non-public members as well.
    /// </summary>
    public override string ToString() =>
        PrintFormatToString(new PrintfFormat<FSharpFunc<QueryCombiners<c, r>, string>, Unit, string, string, QueryCombiners<c, r>>("%+A")).Invoke(this);
}

/// <summary>Combiner functions for folding a XmlPort vallavan.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class XmlPortCombiners<c, r>
{
    /// <summary>
    /// Root combiner for a schema: it takes the context, the folded root node and the schema's
    /// positions.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<c, FSharpFunc<Folded<XmlPortNode, r>, FSharpFunc<ImmutableArray<Position>, r>>> schemaCombiner;

    /// <summary>
    /// Gives the result for an empty node list from the context alone.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<c, r> nodeEmptyCombiner;

    /// <summary>
    /// Merges two folded XmlPortNode values into one r; no positions are passed.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<c, FSharpFunc<Folded<XmlPortNode, r>, FSharpFunc<Folded<XmlPortNode, r>, r>>> nodeSequenceCombiner;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<c, FSharpFunc<Folded<AbstractXmlPortNode, r>, FSharpFunc<ImmutableArray<Position>, r>>> abstractNodeCombiner;

    /// <summary>
    /// Unlike the Query element combiners, this one receives no positions: the chain ends at the
    /// folded properties and yields r directly.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<Folded<XmlPortNode, r>, FSharpFunc<Folded<Property, r>, r>>>>> tableElementCombiner;

    /// <summary>
    /// Has the table-element shape without the object reference: identifier, folded child nodes,
    /// folded properties.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<XmlPortNode, r>, FSharpFunc<Folded<Property, r>, r>>>> textElementCombiner;

    /// <summary>
    /// Takes a folded Expression before the nested nodes and properties, and ends with a single
    /// Position instead of an ImmutableArray.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<XmlPortNode, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<Position, r>>>>>> fieldElementCombiner;

    /// <summary>
    /// The shortest combiner that takes arguments beyond the context: an identifier and folded
    /// properties only, with no children or position.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Property, r>, r>>> textAttributeCombiner;

    /// <summary>
    /// Has the same argument order as fieldElementCombiner, minus the folded child nodes, and also
    /// ends with a single Position.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<Position, r>>>>> fieldAttributeCombiner;

    /// <summary>
    /// The CompilationMapping indices run from 0 to 8 and follow the constructor's parameter order.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpFunc<c, FSharpFunc<Folded<XmlPortNode, r>, FSharpFunc<ImmutableArray<Position>, r>>> fSchema => schemaCombiner;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpFunc<c, r> fNodeEmpty => nodeEmptyCombiner;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpFunc<c, FSharpFunc<Folded<XmlPortNode, r>, FSharpFunc<Folded<XmlPortNode, r>, r>>> fNodeSequence => nodeSequenceCombiner;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpFunc<c, FSharpFunc<Folded<AbstractXmlPortNode, r>, FSharpFunc<ImmutableArray<Position>, r>>> fNode => abstractNodeCombiner;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<Folded<XmlPortNode, r>, FSharpFunc<Folded<Property, r>, r>>>>> fTableElement => tableElementCombiner;

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<XmlPortNode, r>, FSharpFunc<Folded<Property, r>, r>>>> fTextElement => textElementCombiner;

    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<XmlPortNode, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<Position, r>>>>>> fFieldElement => fieldElementCombiner;

    [CompilationMapping(SourceConstructFlags.Field, 7)]
    public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Property, r>, r>>> fTextAttribute => textAttributeCombiner;

    [CompilationMapping(SourceConstructFlags.Field, 8)]
    public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<Position, r>>>>> fFieldAttribute => fieldAttributeCombiner;

    /// <summary>
    /// Keeps the fields and properties of the open generic type for the reflection that ToString
    /// relies on, as in QueryCombiners.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(XmlPortCombiners<,>))]
    public XmlPortCombiners(
        FSharpFunc<c, FSharpFunc<Folded<XmlPortNode, r>, FSharpFunc<ImmutableArray<Position>, r>>> fSchema,
        FSharpFunc<c, r> fNodeEmpty,
        FSharpFunc<c, FSharpFunc<Folded<XmlPortNode, r>, FSharpFunc<Folded<XmlPortNode, r>, r>>> fNodeSequence,
        FSharpFunc<c, FSharpFunc<Folded<AbstractXmlPortNode, r>, FSharpFunc<ImmutableArray<Position>, r>>> fNode,
        FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<Folded<XmlPortNode, r>, FSharpFunc<Folded<Property, r>, r>>>>> fTableElement,
        FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<XmlPortNode, r>, FSharpFunc<Folded<Property, r>, r>>>> fTextElement,
        FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<XmlPortNode, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<Position, r>>>>>> fFieldElement,
        FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Property, r>, r>>> fTextAttribute,
        FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<Position, r>>>>> fFieldAttribute)
    {
        // All nine combiners are stored as given, with no null check.
        schemaCombiner = fSchema;
        nodeEmptyCombiner = fNodeEmpty;
        nodeSequenceCombiner = fNodeSequence;
        abstractNodeCombiner = fNode;
        tableElementCombiner = fTableElement;
        textElementCombiner = fTextElement;
        fieldElementCombiner = fFieldElement;
        textAttributeCombiner = fTextAttribute;
        fieldAttributeCombiner = fFieldAttribute;
    }

    /// <summary>
    /// Applies the same "%+A" structured formatting as QueryCombiners.ToString, this time to the
    /// XmlPort combiners.
    /// </summary>
    public override string ToString() =>
        PrintFormatToString(new PrintfFormat<FSharpFunc<XmlPortCombiners<c, r>, string>, Unit, string, string, XmlPortCombiners<c, r>>("%+A")).Invoke(this);
}
