/*
 * Models a query element as a three-case union laid out so that FSharp.Core treats it as an F#
 * union. The cases are a shared empty element, a pair of query elements, and a positioned element
 * that wraps an AbstractQueryElement together with its positions. Values come from
 * QueryElementEmpty, NewQueryElementSequence and NewQueryElement. The Is properties and Tag
 * identify the case, with Tag using 0, 1 and 2 in the same order as the CompilationMapping case
 * numbers. Printing for ToString and the debugger goes through FSharp.Core's %A formatter, which
 * depends on those case and field numbers lining up across the factories, case classes and Item
 * properties.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
    /// <summary>
    /// F# code may not use = or compare on this type because of NoEquality and NoComparison; in C#
    /// the == operator falls back to reference comparison.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.SumType)]
    [NoComparison]
    [NoEquality]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public abstract class QueryElement
    {
        /// <summary>
        /// QueryElementEmpty hands out this single instance, so reading it twice yields one
        /// reference.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly QueryElement _unique_QueryElementEmpty = new QueryElement._QueryElementEmpty();

        /// <summary>
        /// With an internal constructor, only code inside this assembly can add subclasses.
        /// DynamicDependency keeps members and nested types that the reflective printer needs from
        /// being trimmed.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(QueryElement))]
        [DebuggerNonUserCode]
        internal QueryElement()
        {
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static QueryElement QueryElementEmpty
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            [DebuggerNonUserCode]
            get => QueryElement._unique_QueryElementEmpty;
        }

        /// <summary>
        /// Matches by type rather than by reference, so any _QueryElementEmpty instance reports
        /// true.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsQueryElementEmpty => (object)this is QueryElement._QueryElementEmpty;

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode]
        public static QueryElement NewQueryElementSequence(
          ValueTuple<QueryElement, QueryElement> item)
        {
            return new QueryElement.QueryElementSequence(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsQueryElementSequence => (object)this is QueryElement.QueryElementSequence;

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        [DebuggerNonUserCode]
        public static QueryElement NewQueryElement(
          ValueTuple<AbstractQueryElement, ImmutableArray<Position>> item)
        {
            return new QueryElement.PositionedQueryElement(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsQueryElement => (object)this is QueryElement.PositionedQueryElement;

        /// <summary>
        /// The positioned case is tested first and the sequence case second; any other value, the
        /// empty one included, gives 0. For example, a NewQueryElement result gives 2 and
        /// QueryElementEmpty gives 0.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag => !(this is QueryElement.PositionedQueryElement) ? (!(this is QueryElement.QueryElementSequence) ? 0 : 1) : 2;

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<QueryElement, string>>(
                new PrintfFormat<FSharpFunc<QueryElement, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Uses the same printer as __DebugDisplay without the width and precision flags. If a case
        /// or field number is changed, the text produced here changes with it.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<QueryElement, string>>(
                new PrintfFormat<FSharpFunc<QueryElement, string>, Unit, string, string, QueryElement>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Performs the same type check as IsQueryElementEmpty.
        /// </summary>
        public bool IsEmpty => (object)this is QueryElement._QueryElementEmpty;

        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(QueryElement.QueryElementEmptyDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class _QueryElementEmpty : QueryElement
        {
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(QueryElement))]
            [DebuggerNonUserCode]
            internal _QueryElementEmpty()
            {
            }
        }

        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(QueryElement.QueryElementSequenceDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class QueryElementSequence : QueryElement
        {
            /// <summary>
            /// Assigned once, by the constructor. It is internal so the debugger view can read it
            /// without going through Item.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ValueTuple<QueryElement, QueryElement> item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(QueryElement))]
            [DebuggerNonUserCode]
            internal QueryElementSequence(ValueTuple<QueryElement, QueryElement> item) => this.item = item;

            /// <summary>
            /// Marked as field 0 of case 1, so the printer treats the pair as one field of that
            /// case.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public ValueTuple<QueryElement, QueryElement> Item => this.item;
        }

        // C# cannot name a nested class as its union, so FSharp.Core, finding no class of the case's name,
        // reads the fields of case QueryElement from the union type.
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        internal (AbstractQueryElement, ImmutableArray<Position>) QueryElementItem => ((PositionedQueryElement)this).Item;

        /// <summary>
        /// The class behind case 2. Its Item uses the same Field 2, 0 mapping as QueryElementItem,
        /// so the printer reaches the same tuple by either route.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(QueryElement.PositionedQueryElementDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class PositionedQueryElement : QueryElement
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ValueTuple<AbstractQueryElement, ImmutableArray<Position>> item;

            [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(QueryElement))]
            [DebuggerNonUserCode]
            internal PositionedQueryElement(
              ValueTuple<AbstractQueryElement, ImmutableArray<Position>> item)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public ValueTuple<AbstractQueryElement, ImmutableArray<Position>> Item => this.item;
        }

        /// <summary>
        /// Debugger proxy for the empty case; it has no browsable members, so expanding the empty
        /// case shows nothing.
        /// </summary>
        [SpecialName]
        internal class QueryElementEmptyDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal QueryElement._QueryElementEmpty _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(QueryElement))]
            [DebuggerNonUserCode]
            public QueryElementEmptyDebugView(QueryElement._QueryElementEmpty obj) => this._obj = obj;
        }

        /// <summary>
        /// Debugger proxy for the pair case; only Item is shown, while the raw field stays hidden.
        /// </summary>
        [SpecialName]
        internal class QueryElementSequenceDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal QueryElement.QueryElementSequence _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(QueryElement))]
            [DebuggerNonUserCode]
            public QueryElementSequenceDebugView(QueryElement.QueryElementSequence obj) => this._obj = obj;

            /// <summary>
            /// Reads the wrapped case's internal field directly, under that case's own field
            /// mapping.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public ValueTuple<QueryElement, QueryElement> Item => this._obj.item;
        }

        /// <summary>
        /// Debugger proxy for the positioned case; it shows the wrapped element and its positions
        /// as one tuple.
        /// </summary>
        [SpecialName]
        internal class PositionedQueryElementDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal QueryElement.PositionedQueryElement _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(QueryElement))]
            [DebuggerNonUserCode]
            public PositionedQueryElementDebugView(QueryElement.PositionedQueryElement obj) => this._obj = obj;

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public ValueTuple<AbstractQueryElement, ImmutableArray<Position>> Item => this._obj.item;
        }
    }
}
