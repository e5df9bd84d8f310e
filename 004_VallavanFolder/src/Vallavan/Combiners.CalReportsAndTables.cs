/*
 * Bundles the callbacks that a generic fold over a report and table model needs into two carrier
 * classes. Each callback is a curried F# function that first takes a context value of type c, then
 * the node's parts, and yields a result of type r, so one carrier instance describes one whole
 * fold. ReportCombiners covers section controls, sections, data items, dataset items, labels, RDL
 * data and Word layout. TableCombiners covers keys, fields and field groups. Callers fill an
 * instance through its constructor, then read the callbacks back through the f-prefixed
 * properties.
 */
using System;
using Cal;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
namespace Vallavan
{
    namespace Folder
    {
        static public partial class Combiners
        {
            /// <summary>
            /// Most node kinds follow one shape. An Empty callback gives the result for no items
            /// from the context alone, and a Sequence callback joins two Folded results of the same
            /// kind into one. The singular callback builds a result from the node's own data, its
            /// Folded properties and its positions, and the plural callback wraps a Folded value
            /// with positions. Because of [Serializable], serializing an instance walks every
            /// stored closure, so each one passed in must itself be serializable for that to
            /// succeed.
            /// </summary>
            [Serializable]
            public sealed class ReportCombiners<c, r>
            {
                /// <summary>
                /// sectionControl takes a six-part tuple, an int then five strings, ahead of the
                /// Folded properties and the position list. sectionControls turns the joined
                /// controls into the result for a whole control list.
                /// </summary>
                internal FSharpFunc<c, r> sectionControlEmpty;
                internal FSharpFunc<c, FSharpFunc<Folded<SectionControl, r>, FSharpFunc<Folded<SectionControl, r>, r>>> sectionControlSequence;
                internal FSharpFunc<c, FSharpFunc<Tuple<int, string, string, string, string, string>, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpList<Position>, r>>>> sectionControl;
                internal FSharpFunc<c, FSharpFunc<Folded<SectionControl, r>, FSharpFunc<FSharpList<Position>, r>>> sectionControls;
                
                /// <summary>
                /// section receives two separately folded parts, its Properties and its
                /// SectionControls. A section's result is therefore built from results already
                /// produced for those children.
                /// </summary>
                internal FSharpFunc<c, r> sectionEmpty;
                internal FSharpFunc<c, FSharpFunc<Folded<Section, r>, FSharpFunc<Folded<Section, r>, r>>> sectionSequence;
                internal FSharpFunc<c, FSharpFunc<Folded<Properties, r>, FSharpFunc<Folded<SectionControls, r>, FSharpFunc<FSharpList<Position>, r>>>> section;
                internal FSharpFunc<c, FSharpFunc<Folded<Section, r>, FSharpFunc<FSharpList<Position>, r>>> sections;
                
                /// <summary>
                /// dataItem nests Sections the same way section nests controls, giving the chain
                /// data item, sections, section controls. dataSet sits in this group but takes
                /// Folded&lt;DataSetItem, r&gt;, which links the dataset items below into this
                /// level.
                /// </summary>
                internal FSharpFunc<c, r> dataItemEmpty;
                internal FSharpFunc<c, FSharpFunc<Folded<DataItem, r>, FSharpFunc<Folded<DataItem, r>, r>>> dataItemSequence;
                internal FSharpFunc<c, FSharpFunc<Folded<Properties, r>, FSharpFunc<Folded<Sections, r>, FSharpFunc<FSharpList<Position>, r>>>> dataItem;
                internal FSharpFunc<c, FSharpFunc<Folded<DataItem, r>, FSharpFunc<FSharpList<Position>, r>>> dataItems;
                internal FSharpFunc<c, FSharpFunc<Folded<DataSetItem, r>, FSharpFunc<FSharpList<Position>, r>>> dataSet;
                
                /// <summary>
                /// The dataSetItem tuple holds an int, an optional int, a string and an optional
                /// Identifier. An F# None option is represented as null, so callbacks must test it
                /// with IsSome rather than dereference it directly.
                /// </summary>
                internal FSharpFunc<c, r> dataSetItemEmpty;
                internal FSharpFunc<c, FSharpFunc<Folded<DataSetItem, r>, FSharpFunc<Folded<DataSetItem, r>, r>>> dataSetItemSequence;
                internal FSharpFunc<c, FSharpFunc<Tuple<int, FSharpOption<int>, string, FSharpOption<Identifier>>, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpList<Position>, r>>>> dataSetItem;
                
                /// <summary>
                /// In this group the plural labels callback comes before Empty and Sequence. The
                /// constructor parameters keep this order, so callers must pass fLabels before
                /// fLabelItemEmpty.
                /// </summary>
                internal FSharpFunc<c, FSharpFunc<Folded<LabelItem, r>, FSharpFunc<FSharpList<Position>, r>>> labels;
                internal FSharpFunc<c, r> labelItemEmpty;
                internal FSharpFunc<c, FSharpFunc<Folded<LabelItem, r>, FSharpFunc<Folded<LabelItem, r>, r>>> labelItemSequence;
                internal FSharpFunc<c, FSharpFunc<Tuple<int, string>, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpList<Position>, r>>>> labelItem;
                
                /// <summary>
                /// rdlData and wordLayout receive their whole node as one argument instead of
                /// folded parts and positions, so they end the fold at those nodes.
                /// </summary>
                internal FSharpFunc<c, FSharpFunc<RdlData, r>> rdlData;
                internal FSharpFunc<c, FSharpFunc<WordLayout, r>> wordLayout;
                /// <summary>
                /// Each getter returns the stored function reference itself. Calling a curried one
                /// argument at a time, for example
                /// fSectionControlSequence.Invoke(ctx).Invoke(left).Invoke(right), goes through two
                /// intermediate functions before reaching r. FSharpFunc.InvokeFast can pass several
                /// arguments in one call.
                /// </summary>
                public FSharpFunc<c, r> fSectionControlEmpty { get { return sectionControlEmpty; } }
                
                public FSharpFunc<c, FSharpFunc<Folded<SectionControl, r>, FSharpFunc<Folded<SectionControl, r>, r>>> fSectionControlSequence { get { return sectionControlSequence; } }
                
                public FSharpFunc<c, FSharpFunc<Tuple<int, string, string, string, string, string>, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpList<Position>, r>>>> fSectionControl { get { return sectionControl; } }
                
                public FSharpFunc<c, FSharpFunc<Folded<SectionControl, r>, FSharpFunc<FSharpList<Position>, r>>> fSectionControls { get { return sectionControls; } }
                
                public FSharpFunc<c, r> fSectionEmpty { get { return sectionEmpty; } }
                
                public FSharpFunc<c, FSharpFunc<Folded<Section, r>, FSharpFunc<Folded<Section, r>, r>>> fSectionSequence { get { return sectionSequence; } }
                
                public FSharpFunc<c, FSharpFunc<Folded<Properties, r>, FSharpFunc<Folded<SectionControls, r>, FSharpFunc<FSharpList<Position>, r>>>> fSection { get { return section; } }
                
                public FSharpFunc<c, FSharpFunc<Folded<Section, r>, FSharpFunc<FSharpList<Position>, r>>> fSections { get { return sections; } }
                
                public FSharpFunc<c, r> fDataItemEmpty { get { return dataItemEmpty; } }
                
                public FSharpFunc<c, FSharpFunc<Folded<DataItem, r>, FSharpFunc<Folded<DataItem, r>, r>>> fDataItemSequence { get { return dataItemSequence; } }
                
                public FSharpFunc<c, FSharpFunc<Folded<Properties, r>, FSharpFunc<Folded<Sections, r>, FSharpFunc<FSharpList<Position>, r>>>> fDataItem { get { return dataItem; } }
                
                public FSharpFunc<c, FSharpFunc<Folded<DataItem, r>, FSharpFunc<FSharpList<Position>, r>>> fDataItems { get { return dataItems; } }
                
                public FSharpFunc<c, FSharpFunc<Folded<DataSetItem, r>, FSharpFunc<FSharpList<Position>, r>>> fDataSet { get { return dataSet; } }
                
                public FSharpFunc<c, r> fDataSetItemEmpty { get { return dataSetItemEmpty; } }
                
                public FSharpFunc<c, FSharpFunc<Folded<DataSetItem, r>, FSharpFunc<Folded<DataSetItem, r>, r>>> fDataSetItemSequence { get { return dataSetItemSequence; } }
                
                public FSharpFunc<c, FSharpFunc<Tuple<int, FSharpOption<int>, string, FSharpOption<Identifier>>, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpList<Position>, r>>>> fDataSetItem { get { return dataSetItem; } }
                
                public FSharpFunc<c, FSharpFunc<Folded<LabelItem, r>, FSharpFunc<FSharpList<Position>, r>>> fLabels { get { return labels; } }
                
                public FSharpFunc<c, r> fLabelItemEmpty { get { return labelItemEmpty; } }
                
                public FSharpFunc<c, FSharpFunc<Folded<LabelItem, r>, FSharpFunc<Folded<LabelItem, r>, r>>> fLabelItemSequence { get { return labelItemSequence; } }
                
                public FSharpFunc<c, FSharpFunc<Tuple<int, string>, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpList<Position>, r>>>> fLabelItem { get { return labelItem; } }
                
                public FSharpFunc<c, FSharpFunc<RdlData, r>> fRdlData { get { return rdlData; } }
                
                public FSharpFunc<c, FSharpFunc<WordLayout, r>> fWordLayout { get { return wordLayout; } }
                
                /// <summary>
                /// There are 22 parameters, in the same order as the fields, and each is stored as
                /// given. Several share a type: fSectionControlEmpty, fSectionEmpty,
                /// fDataItemEmpty, fDataSetItemEmpty and fLabelItemEmpty are all FSharpFunc&lt;c,
                /// r&gt;. Swapping two of them still compiles but silently changes the fold, so
                /// positions must be matched exactly.
                /// </summary>
                public ReportCombiners(FSharpFunc<c, r> fSectionControlEmpty, FSharpFunc<c, FSharpFunc<Folded<SectionControl, r>, FSharpFunc<Folded<SectionControl, r>, r>>> fSectionControlSequence, FSharpFunc<c, FSharpFunc<Tuple<int, string, string, string, string, string>, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpList<Position>, r>>>> fSectionControl, FSharpFunc<c, FSharpFunc<Folded<SectionControl, r>, FSharpFunc<FSharpList<Position>, r>>> fSectionControls, FSharpFunc<c, r> fSectionEmpty, FSharpFunc<c, FSharpFunc<Folded<Section, r>, FSharpFunc<Folded<Section, r>, r>>> fSectionSequence, FSharpFunc<c, FSharpFunc<Folded<Properties, r>, FSharpFunc<Folded<SectionControls, r>, FSharpFunc<FSharpList<Position>, r>>>> fSection, FSharpFunc<c, FSharpFunc<Folded<Section, r>, FSharpFunc<FSharpList<Position>, r>>> fSections, FSharpFunc<c, r> fDataItemEmpty, FSharpFunc<c, FSharpFunc<Folded<DataItem, r>, FSharpFunc<Folded<DataItem, r>, r>>> fDataItemSequence, FSharpFunc<c, FSharpFunc<Folded<Properties, r>, FSharpFunc<Folded<Sections, r>, FSharpFunc<FSharpList<Position>, r>>>> fDataItem, FSharpFunc<c, FSharpFunc<Folded<DataItem, r>, FSharpFunc<FSharpList<Position>, r>>> fDataItems, FSharpFunc<c, FSharpFunc<Folded<DataSetItem, r>, FSharpFunc<FSharpList<Position>, r>>> fDataSet, FSharpFunc<c, r> fDataSetItemEmpty, FSharpFunc<c, FSharpFunc<Folded<DataSetItem, r>, FSharpFunc<Folded<DataSetItem, r>, r>>> fDataSetItemSequence, FSharpFunc<c, FSharpFunc<Tuple<int, FSharpOption<int>, string, FSharpOption<Identifier>>, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpList<Position>, r>>>> fDataSetItem, FSharpFunc<c, FSharpFunc<Folded<LabelItem, r>, FSharpFunc<FSharpList<Position>, r>>> fLabels, FSharpFunc<c, r> fLabelItemEmpty, FSharpFunc<c, FSharpFunc<Folded<LabelItem, r>, FSharpFunc<Folded<LabelItem, r>, r>>> fLabelItemSequence, FSharpFunc<c, FSharpFunc<Tuple<int, string>, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpList<Position>, r>>>> fLabelItem, FSharpFunc<c, FSharpFunc<RdlData, r>> fRdlData, FSharpFunc<c, FSharpFunc<WordLayout, r>> fWordLayout)
                {
                    this.sectionControlEmpty = fSectionControlEmpty;
                    this.sectionControlSequence = fSectionControlSequence;
                    this.sectionControl = fSectionControl;
                    this.sectionControls = fSectionControls;
                    this.sectionEmpty = fSectionEmpty;
                    this.sectionSequence = fSectionSequence;
                    this.section = fSection;
                    this.sections = fSections;
                    this.dataItemEmpty = fDataItemEmpty;
                    this.dataItemSequence = fDataItemSequence;
                    this.dataItem = fDataItem;
                    this.dataItems = fDataItems;
                    this.dataSet = fDataSet;
                    this.dataSetItemEmpty = fDataSetItemEmpty;
                    this.dataSetItemSequence = fDataSetItemSequence;
                    this.dataSetItem = fDataSetItem;
                    this.labels = fLabels;
                    this.labelItemEmpty = fLabelItemEmpty;
                    this.labelItemSequence = fLabelItemSequence;
                    this.labelItem = fLabelItem;
                    this.rdlData = fRdlData;
                    this.wordLayout = fWordLayout;
                }
                /// <summary>
                /// Builds an F# format from the %+A specifier and applies it to this instance, the
                /// same formatting sprintf "%+A" gives in F#. The + flag asks the structured
                /// printer to include non-public members as well.
                /// </summary>
                public override string ToString()
                {
                    return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ReportCombiners<c, r>, string>, Microsoft.FSharp.Core.Unit, string, string, ReportCombiners<c, r>>("%+A")).Invoke(this);
                }

            }

            [Serializable]
            public sealed partial class TableCombiners<c, r>
            {
                /// <summary>
                /// TableCombiners applies the same carrier pattern to table definitions. Unlike the
                /// tuple-taking report callbacks, key is curried over separate arguments: a bool, a
                /// string and an Identifier list, then the Folded properties and the positions.
                /// </summary>
                internal FSharpFunc<c, r> keyEmpty;
                internal FSharpFunc<c, FSharpFunc<Folded<Key, r>, FSharpFunc<Folded<Key, r>, r>>> keySequence;
                internal FSharpFunc<c, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<FSharpList<Identifier>, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpList<Position>, r>>>>>> key;
                internal FSharpFunc<c, FSharpFunc<Folded<Key, r>, FSharpFunc<FSharpList<Position>, r>>> keys;
                
                /// <summary>
                /// The field group begins with its Sequence callback. field takes a four-part tuple
                /// of int, bool, Identifier and TypeDefinition, so each field's result can use its
                /// type definition directly.
                /// </summary>
                internal FSharpFunc<c, FSharpFunc<Folded<Field, r>, FSharpFunc<Folded<Field, r>, r>>> fieldSequence;
                internal FSharpFunc<c, FSharpFunc<Tuple<int, bool, Identifier, TypeDefinition>, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpList<Position>, r>>>> field;
                internal FSharpFunc<c, FSharpFunc<Folded<Field, r>, FSharpFunc<FSharpList<Position>, r>>> fields;
                
                /// <summary>
                /// The fieldGroup tuple is an int and two strings. fieldGroups combines the joined
                /// groups with positions, in the same way keys and fields do for their groups.
                /// </summary>
                internal FSharpFunc<c, r> fieldGroupEmpty;
                internal FSharpFunc<c, FSharpFunc<Folded<FieldGroup, r>, FSharpFunc<Folded<FieldGroup, r>, r>>> fieldGroupSequence;
                internal FSharpFunc<c, FSharpFunc<Tuple<int, string, string>, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpList<Position>, r>>>> fieldGroup;
                internal FSharpFunc<c, FSharpFunc<Folded<FieldGroup, r>, FSharpFunc<FSharpList<Position>, r>>> fieldGroups;
                /// <summary>
                /// Read-only access to keyEmpty, the result for no keys, which is computed from the
                /// context alone.
                /// </summary>
                public FSharpFunc<c, r> fKeyEmpty { get { return keyEmpty; } }
            }

        }
    }
}
