/*
 * Holds, for Cal table keys, fields and field groups, menu-suite nodes, query elements and
 * XML-port elements and events, immutable sets of curried F# functions that each build a result of
 * the caller's type r from one of these structures. Every function first takes a context value of
 * type c, then the node's own data, the already-combined Folded values for its parts, and for most
 * kinds a list of Cal.Position values. Each kind has a function for the empty case, one joining
 * two Folded halves of a sequence, one for a single node and one wrapping the whole collection.
 * The classes are F# record types seen from C#: constructors store the functions once, properties
 * only read them back, and ToString prints the record with F# structured formatting.
 */
namespace Vallavan.Folder 
{
using System;
using System.Diagnostics;
using System.Diagnostics.Contracts;

using quote = Microsoft.FSharp.Quotations.FSharpExpr;
using Microsoft.FSharp.Core.LanguagePrimitives;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Cal;

public static partial class Combiners
{
    public sealed partial class TableCombiners<c,r>
    {
        /// <summary>
        /// Joins two Folded key results into one r; the field index gives this property's place in
        /// the F# record's declared order, which F# reflection and printing follow.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpFunc<c,FSharpFunc<Folded<Cal.Key,r>,FSharpFunc<Folded<Cal.Key,r>,r>>> fKeySequence {get{ return this.apa; } }
        /// <summary>
        /// Curried: Invoke(ctx) returns a function taking the bool, whose Invoke takes the string,
        /// then the identifier list, the folded properties and finally the positions, and only that
        /// last Invoke yields r. A caller can stop after Invoke(ctx) and keep the partly applied
        /// function for reuse.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpFunc<c,FSharpFunc<bool,FSharpFunc<string,FSharpFunc<FSharpList<Cal.Identifier>,FSharpFunc<Folded<Cal.Property,r>,FSharpFunc<FSharpList<Cal.Position>,r>>>>>> fKey {get{ return this.apb; } }
        /// <summary>
        /// Wraps an already combined set of keys together with their positions, e.g.
        /// fKeys.Invoke(ctx).Invoke(folded).Invoke(positions) gives the r for the whole key list.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpFunc<c,FSharpFunc<Folded<Cal.Key,r>,FSharpFunc<FSharpList<Cal.Position>,r>>> fKeys {get{ return this.apc; } }
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpFunc<c,FSharpFunc<Folded<Cal.Field,r>,FSharpFunc<Folded<Cal.Field,r>,r>>> fFieldSequence {get{ return this.apd; } }
        /// <summary>
        /// Unlike fKey, the node's own data arrives packed as one four-item Tuple in a single
        /// Invoke, followed by folded properties and positions.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public FSharpFunc<c,FSharpFunc<Tuple<int,bool,Cal.Identifier,Cal.TypeDefinition>,FSharpFunc<Folded<Cal.Property,r>,FSharpFunc<FSharpList<Cal.Position>,r>>>> fField {get{ return this.ape; } }
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public FSharpFunc<c,FSharpFunc<Folded<Cal.Field,r>,FSharpFunc<FSharpList<Cal.Position>,r>>> fFields {get{ return this.apf; } }
        /// <summary>
        /// Needs only the context, so it is the result used where there is no field group to
        /// combine.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public FSharpFunc<c,r> fFieldGroupEmpty {get{ return this.apg; } }
        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public FSharpFunc<c,FSharpFunc<Folded<Cal.FieldGroup,r>,FSharpFunc<Folded<Cal.FieldGroup,r>,r>>> fFieldGroupSequence {get{ return this.aph; } }
        /// <summary>
        /// The field group's data arrives as one Tuple of an int and two strings, before its folded
        /// properties and positions.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public FSharpFunc<c,FSharpFunc<Tuple<int,string,string>,FSharpFunc<Folded<Cal.Property,r>,FSharpFunc<FSharpList<Cal.Position>,r>>>> fFieldGroup {get{ return this.api; } }
        [CompilationMapping(SourceConstructFlags.Field, 10)]
        public FSharpFunc<c,FSharpFunc<Folded<Cal.FieldGroup,r>,FSharpFunc<FSharpList<Cal.Position>,r>>> fFieldGroups {get{ return this.apj; } }

        /// <summary>
        /// Parameter order matches the record's field indices (empty key first, field groups last),
        /// so positional F# construction and this constructor agree; no argument is checked for
        /// null.
        /// </summary>
        public TableCombiners(
            FSharpFunc<c,r> fKeyEmpty,
            FSharpFunc<c,FSharpFunc<Folded<Cal.Key,r>,FSharpFunc<Folded<Cal.Key,r>,r>>> fKeySequence,
            FSharpFunc<c,FSharpFunc<bool,FSharpFunc<string,FSharpFunc<FSharpList<Cal.Identifier>,FSharpFunc<Folded<Cal.Property,r>,FSharpFunc<FSharpList<Cal.Position>,r>>>>>> fKey,
            FSharpFunc<c,FSharpFunc<Folded<Cal.Key,r>,FSharpFunc<FSharpList<Cal.Position>,r>>> fKeys,
            FSharpFunc<c,FSharpFunc<Folded<Cal.Field,r>,FSharpFunc<Folded<Cal.Field,r>,r>>> fFieldSequence,
            FSharpFunc<c,FSharpFunc<Tuple<int,bool,Cal.Identifier,Cal.TypeDefinition>,FSharpFunc<Folded<Cal.Property,r>,FSharpFunc<FSharpList<Cal.Position>,r>>>> fField,
            FSharpFunc<c,FSharpFunc<Folded<Cal.Field,r>,FSharpFunc<FSharpList<Cal.Position>,r>>> fFields,
            FSharpFunc<c,r> fFieldGroupEmpty,
            FSharpFunc<c,FSharpFunc<Folded<Cal.FieldGroup,r>,FSharpFunc<Folded<Cal.FieldGroup,r>,r>>> fFieldGroupSequence,
            FSharpFunc<c,FSharpFunc<Tuple<int,string,string>,FSharpFunc<Folded<Cal.Property,r>,FSharpFunc<FSharpList<Cal.Position>,r>>>> fFieldGroup,
            FSharpFunc<c,FSharpFunc<Folded<Cal.FieldGroup,r>,FSharpFunc<FSharpList<Cal.Position>,r>>> fFieldGroups)
        {
            // Each function is stored in its backing field once; the getters above only read these
            // fields, so a built instance never changes.
            this.aoz = fKeyEmpty;
            this.apa = fKeySequence;
            this.apb = fKey;
            this.apc = fKeys;
            this.apd = fFieldSequence;
            this.ape = fField;
            this.apf = fFields;
            this.apg = fFieldGroupEmpty;
            this.aph = fFieldGroupSequence;
            this.api = fFieldGroup;
            this.apj = fFieldGroups;
        }

        public override string ToString()
        {
            // "%+A" is F# structured formatting, which lists the record's properties with their
            // values; Invoke(this) applies the format function to this instance and returns the
            // string.
            return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<TableCombiners<c,r>,string>,Unit,string,string,TableCombiners<c,r>>("%+A")).Invoke(this);
        }
    }

    /// <summary>
    /// Function record for menu-suite nodes, with the same empty, sequence, single node and
    /// collection shape as the table combiners.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class MenuSuiteCombiners<c,r>
    {
        /// <summary>
        /// Backing fields are hidden from the debugger so that only the matching f-prefixed
        /// properties show in watch windows.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c,r> menuNodeEmpty;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c,FSharpFunc<Folded<Cal.MenuNode,r>,FSharpFunc<Folded<Cal.MenuNode,r>,r>>> menuNodeSequence;
        /// <summary>
        /// A single node receives its data as a pair of strings, then its folded properties and its
        /// positions.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c,FSharpFunc<Tuple<string,string>,FSharpFunc<Folded<Cal.Property,r>,FSharpFunc<FSharpList<Cal.Position>,r>>>> menuNode;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c,FSharpFunc<Folded<Cal.MenuNode,r>,FSharpFunc<FSharpList<Cal.Position>,r>>> menuNodes;

        /// <summary>
        /// Field index 0 puts the empty-case function first in the record, matching the first
        /// constructor parameter.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpFunc<c,r> fMenuNodeEmpty {get{ return this.menuNodeEmpty; } }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpFunc<c,FSharpFunc<Folded<Cal.MenuNode,r>,FSharpFunc<Folded<Cal.MenuNode,r>,r>>> fMenuNodeSequence {get{ return this.menuNodeSequence; } }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpFunc<c,FSharpFunc<Tuple<string,string>,FSharpFunc<Folded<Cal.Property,r>,FSharpFunc<FSharpList<Cal.Position>,r>>>> fMenuNode {get{ return this.menuNode; } }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpFunc<c,FSharpFunc<Folded<Cal.MenuNode,r>,FSharpFunc<FSharpList<Cal.Position>,r>>> fMenuNodes {get{ return this.menuNodes; } }

        /// <summary>
        /// Stores the four functions in field-index order; each is kept as passed, with no
        /// validation.
        /// </summary>
        public MenuSuiteCombiners(
            FSharpFunc<c,r> fMenuNodeEmpty,
            FSharpFunc<c,FSharpFunc<Folded<Cal.MenuNode,r>,FSharpFunc<Folded<Cal.MenuNode,r>,r>>> fMenuNodeSequence,
            FSharpFunc<c,FSharpFunc<Tuple<string,string>,FSharpFunc<Folded<Cal.Property,r>,FSharpFunc<FSharpList<Cal.Position>,r>>>> fMenuNode,
            FSharpFunc<c,FSharpFunc<Folded<Cal.MenuNode,r>,FSharpFunc<FSharpList<Cal.Position>,r>>> fMenuNodes)
        {
            this.menuNodeEmpty = fMenuNodeEmpty;
            this.menuNodeSequence = fMenuNodeSequence;
            this.menuNode = fMenuNode;
            this.menuNodes = fMenuNodes;
        }

        public override string ToString()
        {
            // Prints this record with F# "%+A" structured formatting, in the same way as the other
            // combiner records.
            return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<MenuSuiteCombiners<c,r>,string>,Unit,string,string,MenuSuiteCombiners<c,r>>("%+A")).Invoke(this);
        }
    }

    /// <summary>
    /// Function record for query elements; unlike the table and menu-suite records, the collection
    /// function comes first in field order and in the constructor.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class QueryCombiners<c,r>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c,FSharpFunc<Folded<Cal.Element,r>,FSharpFunc<FSharpList<Cal.Position>,r>>> elements;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c,r> elementEmpty;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c,FSharpFunc<Folded<Cal.Element,r>,FSharpFunc<Folded<Cal.Element,r>,r>>> elementSequence;
        /// <summary>
        /// The element's data is a Tuple of an int, an optional int, a string and an optional
        /// identifier; optional parts arrive as FSharpOption values and are passed on to the
        /// function unchanged.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c,FSharpFunc<Tuple<int,FSharpOption<int>,string,FSharpOption<Cal.Identifier>>,FSharpFunc<Folded<Cal.Property,r>,FSharpFunc<FSharpList<Cal.Position>,r>>>> element;

        /// <summary>
        /// Returns the stored function as is, so a caller invokes it with the context, then the
        /// folded elements, then the positions.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpFunc<c,FSharpFunc<Folded<Cal.Element,r>,FSharpFunc<FSharpList<Cal.Position>,r>>> fElements {get{ return this.elements; } }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpFunc<c,r> fElementEmpty {get{ return this.elementEmpty; } }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpFunc<c,FSharpFunc<Folded<Cal.Element,r>,FSharpFunc<Folded<Cal.Element,r>,r>>> fElementSequence {get{ return this.elementSequence; } }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpFunc<c,FSharpFunc<Tuple<int,FSharpOption<int>,string,FSharpOption<Cal.Identifier>>,FSharpFunc<Folded<Cal.Property,r>,FSharpFunc<FSharpList<Cal.Position>,r>>>> fElement {get{ return this.element; } }

        /// <summary>
        /// Argument order follows field indices 0 to 3: collection, empty, sequence, single
        /// element.
        /// </summary>
        public QueryCombiners(
            FSharpFunc<c,FSharpFunc<Folded<Cal.Element,r>,FSharpFunc<FSharpList<Cal.Position>,r>>> fElements,
            FSharpFunc<c,r> fElementEmpty,
            FSharpFunc<c,FSharpFunc<Folded<Cal.Element,r>,FSharpFunc<Folded<Cal.Element,r>,r>>> fElementSequence,
            FSharpFunc<c,FSharpFunc<Tuple<int,FSharpOption<int>,string,FSharpOption<Cal.Identifier>>,FSharpFunc<Folded<Cal.Property,r>,FSharpFunc<FSharpList<Cal.Position>,r>>>> fElement)
        {
            this.elements = fElements;
            this.elementEmpty = fElementEmpty;
            this.elementSequence = fElementSequence;
            this.element = fElement;
        }

        public override string ToString()
        {
            // Formats the record with "%+A" through the F# printf machinery and returns the text.
            return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<QueryCombiners<c,r>,string>,Unit,string,string,QueryCombiners<c,r>>("%+A")).Invoke(this);
        }
    }

    /// <summary>
    /// Function record for XML-port elements and for the events attached to them, each group with
    /// its own empty, sequence and collection functions.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class XmlPortCombiners<c,r>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c,FSharpFunc<Folded<Cal.XmlPortElement,r>,FSharpFunc<FSharpList<Cal.Position>,r>>> elements;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c,r> elementEmpty;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c,FSharpFunc<Folded<Cal.XmlPortElement,r>,FSharpFunc<Folded<Cal.XmlPortElement,r>,r>>> elementSequence;
        /// <summary>
        /// The element's data is a five-item Tuple of a string, an optional int, an identifier and
        /// two strings, followed by folded properties and positions.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c,FSharpFunc<Tuple<string,FSharpOption<int>,Cal.Identifier,string,string>,FSharpFunc<Folded<Cal.Property,r>,FSharpFunc<FSharpList<Cal.Position>,r>>>> element;
        /// <summary>
        /// Unlike fElements, the event collection function takes only the context and the folded
        /// events, with no position list.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c,FSharpFunc<Folded<Cal.XmlPortEvent,r>,r>> events;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c,r> eventEmpty;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c,FSharpFunc<Folded<Cal.XmlPortEvent,r>,FSharpFunc<Folded<Cal.XmlPortEvent,r>,r>>> eventSequence;
        /// <summary>
        /// A single event takes just a string and its positions, with no folded properties, unlike
        /// every other single-node function in this file.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c,FSharpFunc<string,FSharpFunc<FSharpList<Cal.Position>,r>>> eventNode;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpFunc<c,FSharpFunc<Folded<Cal.XmlPortElement,r>,FSharpFunc<FSharpList<Cal.Position>,r>>> fElements {get{ return this.elements; } }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpFunc<c,r> fElementEmpty {get{ return this.elementEmpty; } }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpFunc<c,FSharpFunc<Folded<Cal.XmlPortElement,r>,FSharpFunc<Folded<Cal.XmlPortElement,r>,r>>> fElementSequence {get{ return this.elementSequence; } }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpFunc<c,FSharpFunc<Tuple<string,FSharpOption<int>,Cal.Identifier,string,string>,FSharpFunc<Folded<Cal.Property,r>,FSharpFunc<FSharpList<Cal.Position>,r>>>> fElement {get{ return this.element; } }
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpFunc<c,FSharpFunc<Folded<Cal.XmlPortEvent,r>,r>> fEvents {get{ return this.events; } }
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public FSharpFunc<c,r> fEventEmpty {get{ return this.eventEmpty; } }
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public FSharpFunc<c,FSharpFunc<Folded<Cal.XmlPortEvent,r>,FSharpFunc<Folded<Cal.XmlPortEvent,r>,r>>> fEventSequence {get{ return this.eventSequence; } }
        /// <summary>
        /// The public name fEvent reads the field eventNode; the constructor's fEvent parameter is
        /// stored there.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public FSharpFunc<c,FSharpFunc<string,FSharpFunc<FSharpList<Cal.Position>,r>>> fEvent {get{ return this.eventNode; } }

        /// <summary>
        /// Takes the four element functions first, then the four event functions, in field-index
        /// order 0 to 7.
        /// </summary>
        public XmlPortCombiners(
            FSharpFunc<c,FSharpFunc<Folded<Cal.XmlPortElement,r>,FSharpFunc<FSharpList<Cal.Position>,r>>> fElements,
            FSharpFunc<c,r> fElementEmpty,
            FSharpFunc<c,FSharpFunc<Folded<Cal.XmlPortElement,r>,FSharpFunc<Folded<Cal.XmlPortElement,r>,r>>> fElementSequence,
            FSharpFunc<c,FSharpFunc<Tuple<string,FSharpOption<int>,Cal.Identifier,string,string>,FSharpFunc<Folded<Cal.Property,r>,FSharpFunc<FSharpList<Cal.Position>,r>>>> fElement,
            FSharpFunc<c,FSharpFunc<Folded<Cal.XmlPortEvent,r>,r>> fEvents,
            FSharpFunc<c,r> fEventEmpty,
            FSharpFunc<c,FSharpFunc<Folded<Cal.XmlPortEvent,r>,FSharpFunc<Folded<Cal.XmlPortEvent,r>,r>>> fEventSequence,
            FSharpFunc<c,FSharpFunc<string,FSharpFunc<FSharpList<Cal.Position>,r>>> fEvent)
        {
            this.elements = fElements;
            this.elementEmpty = fElementEmpty;
            this.elementSequence = fElementSequence;
            this.element = fElement;
            this.events = fEvents;
            this.eventEmpty = fEventEmpty;
            this.eventSequence = fEventSequence;
            this.eventNode = fEvent;
        }

        public override string ToString()
        {
            // Prints all eight functions through F# "%+A" structured formatting and returns the
            // resulting string.
            return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<XmlPortCombiners<c,r>,string>,Unit,string,string,XmlPortCombiners<c,r>>("%+A")).Invoke(this);
        }
    }
}


}
