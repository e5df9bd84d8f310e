/*
 * Defines ReportCombiners<c, r>, an F# record type inside the Combiners module, which bundles
 * twenty-five curried functions that each take a value of type c first and produce an r. The
 * functions are grouped by syntax category: report data items, columns, data item elements,
 * layouts, labels and data set changes. Each of these six categories has an Empty function taking
 * only c and a Sequence function that joins two Folded values of that category, plus one or more
 * functions for a single node. Child syntax reaches the node functions as Folded values, while
 * identifiers, strings, options, lists and positions arrive unwrapped. Internal fields hold the
 * functions and read-only public properties expose them; nothing in the class invokes them.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System.Runtime.CompilerServices;
using Identifier = Vallavan.Syntax.Identifier;

namespace Vallavan
{
  namespace Folder
  {
    // Module
    public static partial class Combiners
    {
      [CompilationMapping(SourceConstructFlags.RecordType)]
      [System.Serializable]
      public sealed partial class ReportCombiners<c, r> {
        /// <summary>
        /// Backing field for record field 0; DebuggerBrowsable Never hides it in debugger windows
        /// so only the matching property is shown. fDataSet takes c, then a Folded ReportDataItems
        /// value, then an ImmutableArray&lt;Position&gt;, and the same shape recurs in fLabels and
        /// fDataSetChange.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpFunc<c, FSharpFunc<Folded<global::Vallavan.Syntax.ReportDataItems, r>, FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>, r>>> fDataSetField;
        /// <summary>
        /// Every Empty function, here and for columns, elements, layouts, labels and data set
        /// changes, takes only c and returns r with no syntax input at all.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpFunc<c, r> fReportDataItemsEmptyField;
        /// <summary>
        /// Sequence functions take two Folded values of the same category after c, so applying one
        /// needs three chained Invoke calls, or FSharpFunc.InvokeFast with all three arguments.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpFunc<c, FSharpFunc<Folded<global::Vallavan.Syntax.ReportDataItems, r>, FSharpFunc<Folded<global::Vallavan.Syntax.ReportDataItems, r>, r>>> fReportDataItemsSequenceField;
        /// <summary>
        /// Takes six arguments in order: c, an Identifier, an ObjectReference, a Folded element
        /// value, a Folded property value and the positions array. The Identifier and
        /// ObjectReference are passed as they are, not wrapped in Folded like the child syntax
        /// parameters.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<global::Vallavan.Syntax.ObjectReference, FSharpFunc<Folded<global::Vallavan.Syntax.ReportDataItemElement, r>, FSharpFunc<Folded<global::Vallavan.Syntax.Property, r>, FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>, r>>>>>> fReportDataItemField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpFunc<c, r> fReportColumnsEmptyField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpFunc<c, FSharpFunc<Folded<global::Vallavan.Syntax.ReportColumns, r>, FSharpFunc<Folded<global::Vallavan.Syntax.ReportColumns, r>, r>>> fReportColumnsSequenceField;
        /// <summary>
        /// Unlike the other node functions, fReportColumn takes a single Position as well as the
        /// ImmutableArray&lt;Position&gt;, and the single Position comes after the Folded
        /// Expression and Property values.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<global::Vallavan.Syntax.Expression, r>, FSharpFunc<Folded<global::Vallavan.Syntax.Property, r>, FSharpFunc<global::Vallavan.Syntax.Position, FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>, r>>>>>> fReportColumnField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpFunc<c, r> fReportDataItemElementEmptyField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpFunc<c, FSharpFunc<Folded<global::Vallavan.Syntax.ReportDataItemElement, r>, FSharpFunc<Folded<global::Vallavan.Syntax.ReportDataItemElement, r>, r>>> fReportDataItemElementSequenceField;
        /// <summary>
        /// Takes a Folded ReportElement rather than a ReportDataItemElement, so a value of this
        /// category is built from a child of a different syntax type.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpFunc<c, FSharpFunc<Folded<global::Vallavan.Syntax.ReportElement, r>, r>> fReportDataItemElementField;
        /// <summary>
        /// fRendering takes a Folded ReportLayout and returns r with no position data, unlike the
        /// data set and label functions.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpFunc<c, FSharpFunc<Folded<global::Vallavan.Syntax.ReportLayout, r>, r>> fRenderingField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpFunc<c, r> fReportLayoutEmptyField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpFunc<c, FSharpFunc<Folded<global::Vallavan.Syntax.ReportLayout, r>, FSharpFunc<Folded<global::Vallavan.Syntax.ReportLayout, r>, r>>> fReportLayoutSequenceField;
        /// <summary>
        /// fReportLayout takes an Identifier and Folded properties and, like fRendering, no
        /// positions.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<global::Vallavan.Syntax.Property, r>, r>>> fReportLayoutField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpFunc<c, FSharpFunc<Folded<global::Vallavan.Syntax.ReportLabel, r>, FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>, r>>> fLabelsField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpFunc<c, r> fReportLabelEmptyField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpFunc<c, FSharpFunc<Folded<global::Vallavan.Syntax.ReportLabel, r>, FSharpFunc<Folded<global::Vallavan.Syntax.ReportLabel, r>, r>>> fReportLabelSequenceField;
        /// <summary>
        /// Label text arrives as a plain string and its attributes as an FSharpOption; in .NET an
        /// F# None is a null reference, so code unpacking this argument must check for null before
        /// reading Value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<string, FSharpFunc<FSharpOption<global::Vallavan.Syntax.LabelAttributes>, FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>, r>>>>> fReportLabelField;
        /// <summary>
        /// Translations arrive as an F# list of IdentifierEqualsString values rather than as a
        /// Folded value, so this function receives the raw list with no folding applied to its
        /// items.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<FSharpList<global::Vallavan.Syntax.IdentifierEqualsString>, FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>, r>>>> fMultilanguageReportLabelField;
        /// <summary>
        /// The add-columns change takes a Folded Identifier followed by Folded ReportColumns, with
        /// no positions.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<global::Vallavan.Syntax.ReportColumns, r>, r>>> fDataSetAddColumnsChangeField;
        /// <summary>
        /// The add-data-items change takes a Positioning value first and unwrapped, then a Folded
        /// Identifier and Folded ReportDataItems.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpFunc<c, FSharpFunc<global::Vallavan.Syntax.Positioning, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<global::Vallavan.Syntax.ReportDataItems, r>, r>>>> fDataSetAddDataItemsChangeField;
        /// <summary>
        /// The modify change takes a Folded Identifier and Folded properties, the same two-step
        /// shape as the add-columns change.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<global::Vallavan.Syntax.Property, r>, r>>> fDataSetModifyChangeField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpFunc<c, r> fDataSetChangeEmptyField;
        /// <summary>
        /// Joins two Folded DataSetChange values, while the three change functions above take
        /// Identifier, column, data item or property parts instead.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpFunc<c, FSharpFunc<Folded<global::Vallavan.Syntax.DataSetChange, r>, FSharpFunc<Folded<global::Vallavan.Syntax.DataSetChange, r>, r>>> fDataSetChangeSequenceField;
        /// <summary>
        /// fDataSetChange takes a Folded ConcreteDataSetChange plus positions, the same layout as
        /// fDataSet and fLabels.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpFunc<c, FSharpFunc<Folded<global::Vallavan.Syntax.ConcreteDataSetChange, r>, FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>, r>>> fDataSetChangeField;
        /// <summary>
        /// Each property is a getter over its backing field, tagged with its record field index. F#
        /// reflection such as FSharpType.GetRecordFields orders record fields by these numbers, so
        /// the indices must run from 0 to 24 in declaration order. DebuggerNonUserCode makes the
        /// debugger step over these getters.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0), DebuggerNonUserCode]
        public FSharpFunc<c, FSharpFunc<Folded<global::Vallavan.Syntax.ReportDataItems, r>, FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>, r>>> fDataSet {
          get {
            // Returns the stored function object itself, so repeated reads yield the same
            // reference.
            return this.fDataSetField;
          }
        }
        [CompilationMapping(SourceConstructFlags.Field, 1), DebuggerNonUserCode]
        public FSharpFunc<c, r> fReportDataItemsEmpty {
          get {
            return this.fReportDataItemsEmptyField;
          }
        }
        [CompilationMapping(SourceConstructFlags.Field, 2), DebuggerNonUserCode]
        public FSharpFunc<c, FSharpFunc<Folded<global::Vallavan.Syntax.ReportDataItems, r>, FSharpFunc<Folded<global::Vallavan.Syntax.ReportDataItems, r>, r>>> fReportDataItemsSequence {
          get {
            return this.fReportDataItemsSequenceField;
          }
        }
        /// <summary>
        /// Index 3; the returned function is curried six levels deep, so callers supply c, then
        /// each of the five remaining arguments in turn.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 3), DebuggerNonUserCode]
        public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<global::Vallavan.Syntax.ObjectReference, FSharpFunc<Folded<global::Vallavan.Syntax.ReportDataItemElement, r>, FSharpFunc<Folded<global::Vallavan.Syntax.Property, r>, FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>, r>>>>>> fReportDataItem {
          get {
            return this.fReportDataItemField;
          }
        }
        [CompilationMapping(SourceConstructFlags.Field, 4), DebuggerNonUserCode]
        public FSharpFunc<c, r> fReportColumnsEmpty {
          get {
            return this.fReportColumnsEmptyField;
          }
        }
        [CompilationMapping(SourceConstructFlags.Field, 5), DebuggerNonUserCode]
        public FSharpFunc<c, FSharpFunc<Folded<global::Vallavan.Syntax.ReportColumns, r>, FSharpFunc<Folded<global::Vallavan.Syntax.ReportColumns, r>, r>>> fReportColumnsSequence {
          get {
            return this.fReportColumnsSequenceField;
          }
        }
        /// <summary>
        /// Index 6; the single Position is the fifth argument, just before the
        /// ImmutableArray&lt;Position&gt;.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 6), DebuggerNonUserCode]
        public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<global::Vallavan.Syntax.Expression, r>, FSharpFunc<Folded<global::Vallavan.Syntax.Property, r>, FSharpFunc<global::Vallavan.Syntax.Position, FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>, r>>>>>> fReportColumn {
          get {
            return this.fReportColumnField;
          }
        }
        [CompilationMapping(SourceConstructFlags.Field, 7), DebuggerNonUserCode]
        public FSharpFunc<c, r> fReportDataItemElementEmpty {
          get {
            return this.fReportDataItemElementEmptyField;
          }
        }
        [CompilationMapping(SourceConstructFlags.Field, 8), DebuggerNonUserCode]
        public FSharpFunc<c, FSharpFunc<Folded<global::Vallavan.Syntax.ReportDataItemElement, r>, FSharpFunc<Folded<global::Vallavan.Syntax.ReportDataItemElement, r>, r>>> fReportDataItemElementSequence {
          get {
            return this.fReportDataItemElementSequenceField;
          }
        }
        /// <summary>
        /// Index 9; the argument is a Folded ReportElement even though the property belongs to the
        /// data item element group.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 9), DebuggerNonUserCode]
        public FSharpFunc<c, FSharpFunc<Folded<global::Vallavan.Syntax.ReportElement, r>, r>> fReportDataItemElement {
          get {
            return this.fReportDataItemElementField;
          }
        }
        /// <summary>
        /// Index 10 sits between the element functions and the layout Empty and Sequence functions,
        /// matching the order of the backing fields.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 10), DebuggerNonUserCode]
        public FSharpFunc<c, FSharpFunc<Folded<global::Vallavan.Syntax.ReportLayout, r>, r>> fRendering {
          get {
            return this.fRenderingField;
          }
        }
        [CompilationMapping(SourceConstructFlags.Field, 11), DebuggerNonUserCode]
        public FSharpFunc<c, r> fReportLayoutEmpty {
          get {
            return this.fReportLayoutEmptyField;
          }
        }
        [CompilationMapping(SourceConstructFlags.Field, 12), DebuggerNonUserCode]
        public FSharpFunc<c, FSharpFunc<Folded<global::Vallavan.Syntax.ReportLayout, r>, FSharpFunc<Folded<global::Vallavan.Syntax.ReportLayout, r>, r>>> fReportLayoutSequence {
          get {
            return this.fReportLayoutSequenceField;
          }
        }
        [CompilationMapping(SourceConstructFlags.Field, 13), DebuggerNonUserCode]
        public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<global::Vallavan.Syntax.Property, r>, r>>> fReportLayout {
          get {
            return this.fReportLayoutField;
          }
        }
        [CompilationMapping(SourceConstructFlags.Field, 14), DebuggerNonUserCode]
        public FSharpFunc<c, FSharpFunc<Folded<global::Vallavan.Syntax.ReportLabel, r>, FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>, r>>> fLabels {
          get {
            return this.fLabelsField;
          }
        }
        [CompilationMapping(SourceConstructFlags.Field, 15), DebuggerNonUserCode]
        public FSharpFunc<c, r> fReportLabelEmpty {
          get {
            return this.fReportLabelEmptyField;
          }
        }
        [CompilationMapping(SourceConstructFlags.Field, 16), DebuggerNonUserCode]
        public FSharpFunc<c, FSharpFunc<Folded<global::Vallavan.Syntax.ReportLabel, r>, FSharpFunc<Folded<global::Vallavan.Syntax.ReportLabel, r>, r>>> fReportLabelSequence {
          get {
            return this.fReportLabelSequenceField;
          }
        }
        /// <summary>
        /// Index 17; the getter returns the function without applying it, so no label argument is
        /// inspected here.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 17), DebuggerNonUserCode]
        public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<string, FSharpFunc<FSharpOption<global::Vallavan.Syntax.LabelAttributes>, FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>, r>>>>> fReportLabel {
          get {
            return this.fReportLabelField;
          }
        }
        /// <summary>
        /// Index 18; the list argument is an FSharpList, which callers build from F# or with
        /// ListModule helpers.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 18), DebuggerNonUserCode]
        public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<FSharpList<global::Vallavan.Syntax.IdentifierEqualsString>, FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>, r>>>> fMultilanguageReportLabel {
          get {
            return this.fMultilanguageReportLabelField;
          }
        }
        [CompilationMapping(SourceConstructFlags.Field, 19), DebuggerNonUserCode]
        public FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<global::Vallavan.Syntax.ReportColumns, r>, r>>> fDataSetAddColumnsChange {
          get {
            return this.fDataSetAddColumnsChangeField;
          }
        }
        /// <summary>
        /// Index 20; the Positioning argument comes directly after c, before either Folded value.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 20), DebuggerNonUserCode]
        public FSharpFunc<c, FSharpFunc<global::Vallavan.Syntax.Positioning, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<global::Vallavan.Syntax.ReportDataItems, r>, r>>>> fDataSetAddDataItemsChange {
          get {
            return this.fDataSetAddDataItemsChangeField;
          }
        }
        [CompilationMapping(SourceConstructFlags.Field, 21), DebuggerNonUserCode]
        public FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<global::Vallavan.Syntax.Property, r>, r>>> fDataSetModifyChange {
          get {
            return this.fDataSetModifyChangeField;
          }
        }
        [CompilationMapping(SourceConstructFlags.Field, 22), DebuggerNonUserCode]
        public FSharpFunc<c, r> fDataSetChangeEmpty {
          get {
            return this.fDataSetChangeEmptyField;
          }
        }
        /// <summary>
        /// Index 23; like every Sequence property, it exposes a function that needs c and two
        /// Folded values before it yields r.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 23), DebuggerNonUserCode]
        public FSharpFunc<c, FSharpFunc<Folded<global::Vallavan.Syntax.DataSetChange, r>, FSharpFunc<Folded<global::Vallavan.Syntax.DataSetChange, r>, r>>> fDataSetChangeSequence {
          get {
            return this.fDataSetChangeSequenceField;
          }
        }
        /// <summary>
        /// Index 24 is the last record field, so a field added after it takes index 25 and needs a
        /// matching backing field.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 24), DebuggerNonUserCode]
        public FSharpFunc<c, FSharpFunc<Folded<global::Vallavan.Syntax.ConcreteDataSetChange, r>, FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>, r>>> fDataSetChange {
          get {
            return this.fDataSetChangeField;
          }
        }
      }
    }
  }
}
