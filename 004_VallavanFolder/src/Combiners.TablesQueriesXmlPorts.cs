/*
 * Holds the three generic records of curried functions that a fold over table, query and XmlPort
 * syntax calls to build its result: c is a context handed first to every function and r is the
 * result each one returns. Child parts reach a function already folded as Folded values, so
 * results build upward from leaves. Each kind of node has an empty function, a sequence function
 * that joins two folded results, a per-node function and a wrapper that takes a collection with
 * its positions. Once stored, the functions are only read back through getters. ToString prints a
 * record with F# structured formatting.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
namespace Vallavan.Folder;
/// <summary>Contains combinators, classes that are used to de-couple the generic folder module and code that uses it.</summary>
public static partial class Combiners
{
    /// <p>Contains combinators, classes that are used to de-couple the generic folder module and code that uses it.</p>
    /// <p>Combiners to use <see cref="TableElement`2"/> defined in Folder.</p>
    public sealed partial class TableCombiners<c, r>
    {
        /// <inheritdoc cref='TableCombiners`2'/>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(TableCombiners<,>))]
        public TableCombiners(FSharpFunc<c, r> fKeyEmpty, FSharpFunc<c, FSharpFunc<Folded<Key, r>, FSharpFunc<Folded<Key, r>, r>>> fKeySequence, FSharpFunc<c, FSharpFunc<bool, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpList<Identifier>, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>>>> fKey, FSharpFunc<c, FSharpFunc<Folded<Key, r>, FSharpFunc<ImmutableArray<Position>, r>>> fKeys, FSharpFunc<c, FSharpFunc<Folded<Field, r>, FSharpFunc<Folded<Field, r>, r>>> fFieldSequence, FSharpFunc<c, FSharpFunc<Tuple<int, bool, Identifier, TypeDefinition>, FSharpFunc<Folded<TypeDefinition, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fField, FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fFieldModification, FSharpFunc<c, FSharpFunc<Folded<Field, r>, FSharpFunc<ImmutableArray<Position>, r>>> fFields, FSharpFunc<c, r> fFieldGroupEmpty, FSharpFunc<c, FSharpFunc<Folded<FieldGroup, r>, FSharpFunc<Folded<FieldGroup, r>, r>>> fFieldGroupSequence, FSharpFunc<c, FSharpFunc<FSharpOption<int>, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpList<Identifier>, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>>>> fFieldGroup, FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<FieldGroupModification, FSharpFunc<Folded<FSharpList<Identifier>, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>>>> fFieldGroupModification, FSharpFunc<c, FSharpFunc<Folded<FieldGroup, r>, FSharpFunc<ImmutableArray<Position>, r>>> fFieldGroups)
        {
            // Each parameter goes to one field in declaration order: gpx to gpz take the empty,
            // sequence and single key functions, gqa the keys wrapper, gqb to gqe the field
            // functions, and gqf to gqj the field group functions.
            gpx = fKeyEmpty;
            // The key sequence function receives two already folded Key results and must merge
            // them into one r, so it is applied once per join of neighbouring parts.
            gpy = fKeySequence;
            // The single key function is curried: context, a bool flag, the key's Identifier, the
            // folded list of identifiers, the folded properties, then the positions.
            gpz = fKey;
            gqa = fKeys;
            // Fields come as sequence, single, modification and wrapper functions; unlike keys and
            // field groups, no empty function for fields is passed in.
            gqb = fFieldSequence;
            // The field function takes its int, bool, Identifier and TypeDefinition as one Tuple
            // argument rather than as separate curried arguments, then the folded type definition,
            // the folded properties and the positions.
            gqc = fField;
            // A field modification gets its Identifier as a folded value, unlike the single field
            // function, which gets its name unfolded.
            gqd = fFieldModification;
            gqe = fFields;
            // Called with only the context, so its r is the result used for an empty run of field
            // groups.
            gqf = fFieldGroupEmpty;
            gqg = fFieldGroupSequence;
            // The field group function gets an FSharpOption of int, which may be None, ahead of
            // the group's Identifier.
            gqh = fFieldGroup;
            // Here FieldGroupModification arrives as a plain value next to the folded Identifier,
            // folded identifier list and folded properties.
            gqi = fFieldGroupModification;
            // The field groups wrapper takes one folded FieldGroup result plus the array of
            // positions.
            gqj = fFieldGroups;
        }

        public override string ToString()
        {
            // PrintfFormat with "%+A" builds a function from this record to a string, and Invoke
            // applies it to this instance, so the text comes from F# structured printing of the
            // stored functions.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TableCombiners<c, r>, string>, Unit, string, string, TableCombiners<c, r>>("%+A")).Invoke(this);
        }
    }
    /// <summary>Combiners for <see cref="QueryElement"/> defined in Folder.</summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class QueryCombiners<c, r>
    {
        /// <summary>
        /// Wraps the whole element collection: context, one folded QueryElement result and the
        /// positions of the collection.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Folded<QueryElement, r>, FSharpFunc<ImmutableArray<Position>, r>>> elements;
        /// <summary>
        /// Given only the context, returns the r used where there are no query elements.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, r> elementEmpty;
        /// <summary>
        /// Joins two folded QueryElement results into one r.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Folded<QueryElement, r>, FSharpFunc<Folded<QueryElement, r>, r>>> elementSequence;
        /// <summary>
        /// Folds one element from its AbstractQueryElement form together with its positions.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Folded<AbstractQueryElement, r>, FSharpFunc<ImmutableArray<Position>, r>>> element;
        /// <summary>
        /// A data item gets its name, an ObjectReference, its nested folded QueryElement children
        /// and its folded properties, so data items can contain further elements.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<Folded<QueryElement, r>, FSharpFunc<Folded<Property, r>, r>>>>> queryDataItem;
        /// <summary>
        /// A column's second identifier is an FSharpOption, so the folded value may stand for None.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpOption<Identifier>, r>, FSharpFunc<Folded<Property, r>, r>>>> queryColumn;
        /// <summary>
        /// A filter gets its name unfolded and a second Identifier folded, followed by the folded
        /// properties.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<Property, r>, r>>>> queryFilter;
        /// <inheritdoc cref='QueryCombiners`2'/>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(QueryCombiners<,>))]
        public QueryCombiners(FSharpFunc<c, FSharpFunc<Folded<QueryElement, r>, FSharpFunc<ImmutableArray<Position>, r>>> fElements, FSharpFunc<c, r> fElementEmpty, FSharpFunc<c, FSharpFunc<Folded<QueryElement, r>, FSharpFunc<Folded<QueryElement, r>, r>>> fElementSequence, FSharpFunc<c, FSharpFunc<Folded<AbstractQueryElement, r>, FSharpFunc<ImmutableArray<Position>, r>>> fElement, FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<Folded<QueryElement, r>, FSharpFunc<Folded<Property, r>, r>>>>> fQueryDataItem, FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpOption<Identifier>, r>, FSharpFunc<Folded<Property, r>, r>>>> fQueryColumn, FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<Property, r>, r>>>> fQueryFilter)
        {
            // Each constructor parameter goes to the field of the same stem, in the same order as
            // the record's field indexes 0 to 6.
            elements = fElements;
            elementEmpty = fElementEmpty;
            elementSequence = fElementSequence;
            element = fElement;
            queryDataItem = fQueryDataItem;
            queryColumn = fQueryColumn;
            queryFilter = fQueryFilter;
        }

        /// <summary>Combiners for <see cref="QueryElement"/> defined in Folder.</summary>
        /// <inheritdoc cref='QueryCombiners`2'/>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpFunc<c, FSharpFunc<Folded<QueryElement, r>, FSharpFunc<ImmutableArray<Position>, r>>> fElements
        {
            // The CompilationMapping index on each property gives the field's position in the
            // record for F# reflection, and the getter returns the stored function without change.
            [DebuggerNonUserCode]
            get
            {
                return elements;
            }
        }

        /// <summary>Combiners for <see cref="QueryElement"/> defined in Folder.</summary>
        /// <inheritdoc cref='QueryCombiners`2'/>
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpFunc<c, r> fElementEmpty
        {
            [DebuggerNonUserCode]
            get
            {
                return elementEmpty;
            }
        }

        /// <summary>Combiners for <see cref="QueryElement"/> defined in Folder.</summary>
        /// <inheritdoc cref='QueryCombiners`2'/>
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpFunc<c, FSharpFunc<Folded<QueryElement, r>, FSharpFunc<Folded<QueryElement, r>, r>>> fElementSequence
        {
            // Returns elementSequence, index 2; callers apply it to a context and two folded
            // results.
            [DebuggerNonUserCode]
            get
            {
                return elementSequence;
            }
        }

        /// <summary>Combiners for <see cref="QueryElement"/> defined in Folder.</summary>
        /// <inheritdoc cref='QueryCombiners`2'/>
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpFunc<c, FSharpFunc<Folded<AbstractQueryElement, r>, FSharpFunc<ImmutableArray<Position>, r>>> fElement
        {
            [DebuggerNonUserCode]
            get
            {
                return element;
            }
        }

        /// <summary>Combiners for <see cref="QueryElement"/> defined in Folder.</summary>
        /// <inheritdoc cref='QueryCombiners`2'/>
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<Folded<QueryElement, r>, FSharpFunc<Folded<Property, r>, r>>>>> fQueryDataItem
        {
            // Returns queryDataItem, index 4, the only query function that also receives an
            // ObjectReference.
            [DebuggerNonUserCode]
            get
            {
                return queryDataItem;
            }
        }

        /// <summary>Combiners for <see cref="QueryElement"/> defined in Folder.</summary>
        /// <inheritdoc cref='QueryCombiners`2'/>
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpOption<Identifier>, r>, FSharpFunc<Folded<Property, r>, r>>>> fQueryColumn
        {
            [DebuggerNonUserCode]
            get
            {
                return queryColumn;
            }
        }

        /// <summary>Combiners for <see cref="QueryElement"/> defined in Folder.</summary>
        /// <inheritdoc cref='QueryCombiners`2'/>
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<Property, r>, r>>>> fQueryFilter
        {
            [DebuggerNonUserCode]
            get
            {
                return queryFilter;
            }
        }

        public override string ToString()
        {
            // Uses the same "%+A" formatting as TableCombiners, with this record type as the
            // format's input.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<QueryCombiners<c, r>, string>, Unit, string, string, QueryCombiners<c, r>>("%+A")).Invoke(this);
        }
    }
    /// <summary>Combiners for <see cref="XmlPortNode"/> defined in Folder.</summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed partial class XmlPortCombiners<c, r>
    {
        /// <summary>
        /// Exposed as fSchema; takes the folded root XmlPortNode result and the positions of the
        /// whole schema.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Folded<XmlPortNode, r>, FSharpFunc<ImmutableArray<Position>, r>>> gqr;
        /// <summary>
        /// Exposed as fNodeEmpty; given only the context, it yields the r for an empty run of
        /// nodes.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, r> gqs;
        /// <summary>
        /// Exposed as fNodeSequence; merges two folded XmlPortNode results.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Folded<XmlPortNode, r>, FSharpFunc<Folded<XmlPortNode, r>, r>>> gqt;
        /// <summary>
        /// Exposed as fNode; folds one node from its AbstractXmlPortNode form with an array of
        /// positions.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Folded<AbstractXmlPortNode, r>, FSharpFunc<ImmutableArray<Position>, r>>> gqu;
        /// <summary>
        /// Exposed as fTableElement; gets a name, an ObjectReference, folded child nodes and folded
        /// properties, so table elements can nest further nodes.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<Folded<XmlPortNode, r>, FSharpFunc<Folded<Property, r>, r>>>>> gqv;
        /// <summary>
        /// Exposed as fTextElement; like the table element but without an ObjectReference.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<XmlPortNode, r>, FSharpFunc<Folded<Property, r>, r>>>> gqw;
        /// <summary>
        /// Exposed as fFieldElement; gets a folded Expression, folded children and properties, and
        /// ends with a single Position rather than an array.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<XmlPortNode, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<Position, r>>>>>> gqx;
        /// <summary>
        /// Exposed as fTextAttribute; gets only a name and folded properties, so it has no child
        /// nodes to fold.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Property, r>, r>>> gqy;
        /// <summary>
        /// Exposed as fFieldAttribute; like the field element with an Expression and a single
        /// Position, but with no folded children.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<Position, r>>>>> gqz;

        /// <summary>Combiners for <see cref="XmlPortNode"/> defined in Folder.</summary>
        /// <inheritdoc cref='XmlPortCombiners`2'/>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpFunc<c, FSharpFunc<Folded<XmlPortNode, r>, FSharpFunc<ImmutableArray<Position>, r>>> fSchema
        {
            [DebuggerNonUserCode]
            get
            {
                // Each getter returns its field unchanged, and the record's field indexes run 0 to
                // 8 from gqr to gqz.
                return gqr;
            }
        }

        /// <summary>Combiners for <see cref="XmlPortNode"/> defined in Folder.</summary>
        /// <inheritdoc cref='XmlPortCombiners`2'/>
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpFunc<c, r> fNodeEmpty
        {
            [DebuggerNonUserCode]
            get
            {
                return gqs;
            }
        }

        /// <summary>Combiners for <see cref="XmlPortNode"/> defined in Folder.</summary>
        /// <inheritdoc cref='XmlPortCombiners`2'/>
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpFunc<c, FSharpFunc<Folded<XmlPortNode, r>, FSharpFunc<Folded<XmlPortNode, r>, r>>> fNodeSequence
        {
            [DebuggerNonUserCode]
            get
            {
                return gqt;
            }
        }

        /// <summary>Combiners for <see cref="XmlPortNode"/> defined in Folder.</summary>
        /// <inheritdoc cref='XmlPortCombiners`2'/>
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpFunc<c, FSharpFunc<Folded<AbstractXmlPortNode, r>, FSharpFunc<ImmutableArray<Position>, r>>> fNode
        {
            [DebuggerNonUserCode]
            get
            {
                return gqu;
            }
        }

        /// <summary>Combiners for <see cref="XmlPortNode"/> defined in Folder.</summary>
        /// <inheritdoc cref='XmlPortCombiners`2'/>
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<Folded<XmlPortNode, r>, FSharpFunc<Folded<Property, r>, r>>>>> fTableElement
        {
            [DebuggerNonUserCode]
            get
            {
                return gqv;
            }
        }

        /// <summary>Combiners for <see cref="XmlPortNode"/> defined in Folder.</summary>
        /// <inheritdoc cref='XmlPortCombiners`2'/>
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<XmlPortNode, r>, FSharpFunc<Folded<Property, r>, r>>>> fTextElement
        {
            [DebuggerNonUserCode]
            get
            {
                return gqw;
            }
        }

        /// <summary>Combiners for <see cref="XmlPortNode"/> defined in Folder.</summary>
        /// <inheritdoc cref='XmlPortCombiners`2'/>
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<XmlPortNode, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<Position, r>>>>>> fFieldElement
        {
            [DebuggerNonUserCode]
            get
            {
                // Returns gqx, the only XmlPort function that takes an expression, child nodes and
                // a single Position together.
                return gqx;
            }
        }

        /// <summary>Combiners for <see cref="XmlPortNode"/> defined in Folder.</summary>
        /// <inheritdoc cref='XmlPortCombiners`2'/>
        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Property, r>, r>>> fTextAttribute
        {
            [DebuggerNonUserCode]
            get
            {
                return gqy;
            }
        }

        /// <summary>Combiners for <see cref="XmlPortNode"/> defined in Folder.</summary>
        /// <inheritdoc cref='XmlPortCombiners`2'/>
        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<Position, r>>>>> fFieldAttribute
        {
            [DebuggerNonUserCode]
            get
            {
                // Returns gqz, index 8, the last field of the record.
                return gqz;
            }
        }
    }
}
