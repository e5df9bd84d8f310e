/*
 * A closed three-case union, where each case wraps one tuple: a data item (identifier, object
 * reference, nested QueryElement, property), a column (identifier, optional identifier, property),
 * or a filter (two identifiers, property). Callers build values through the New* factories and
 * check the case with the Is* properties or Tag. They then cast to the case class and read its
 * Item tuple. ToString prints the value with F# structural formatting.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax;

#nullable enable

[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class AbstractQueryElement
{
    /// <summary>
    /// The internal constructor stops code outside this assembly from deriving new cases, so the
    /// three nested classes stay the only subclasses.
    /// </summary>
    internal AbstractQueryElement() {}

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static AbstractQueryElement NewQueryDataItem((Identifier, ObjectReference, QueryElement, Property) item) =>
        new QueryDataItem(item);

    public bool IsQueryDataItem =>
        this is QueryDataItem;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static AbstractQueryElement NewQueryColumn((Identifier, FSharpOption<Identifier>, Property) item) =>
        new QueryColumn(item);

    public bool IsQueryColumn =>
        this is QueryColumn;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static AbstractQueryElement NewQueryFilter((Identifier, Identifier, Property) item) =>
        new QueryFilter(item);

    public bool IsQueryFilter =>
        this is QueryFilter;

    /// <summary>
    /// Tag follows the UnionCase indices: QueryFilter is 2, QueryColumn is 1, and everything else
    /// is 0. A new case without its own branch here would report 0.
    /// </summary>
    public int Tag =>
        this is QueryFilter ? 2 : this is QueryColumn ? 1 : 0;

    /// <summary>
    /// The "%+A" format prints the case name and its tuple fields in structured form.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<AbstractQueryElement, string>, Unit, string, string, AbstractQueryElement>("%+A"))
        .Invoke(this);

    [Serializable]
    public class QueryDataItem : AbstractQueryElement
    {
        internal readonly (Identifier, ObjectReference, QueryElement, Property) item;

        internal QueryDataItem((Identifier, ObjectReference, QueryElement, Property) item)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public (Identifier, ObjectReference, QueryElement, Property) Item =>
            item;
    }

    [Serializable]
    public class QueryColumn : AbstractQueryElement
    {
        /// <summary>
        /// F# represents None as a null FSharpOption, so the middle element can be null when there
        /// is no second identifier.
        /// </summary>
        internal readonly (Identifier, FSharpOption<Identifier>, Property) item;

        internal QueryColumn((Identifier, FSharpOption<Identifier>, Property) item)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public (Identifier, FSharpOption<Identifier>, Property) Item =>
            item;
    }

    [Serializable]
    public class QueryFilter : AbstractQueryElement
    {
        internal readonly (Identifier, Identifier, Property) item;

        internal QueryFilter((Identifier, Identifier, Property) item)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public (Identifier, Identifier, Property) Item =>
            item;
    }
}
