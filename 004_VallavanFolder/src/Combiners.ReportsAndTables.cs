/*
 * Holds the callback sets that a fold over report and table syntax uses to turn each node kind
 * into a result of type r, given a context value c. Each callback is a curried F# function whose
 * first argument is the context. A node kind that forms a list has an Empty callback, which takes
 * only the context, and a Sequence callback, which joins two Folded results of that kind.
 * Single-node callbacks take the node's own values, Folded results for its children and often its
 * positions last. ReportCombiners gets its callbacks through one constructor and can print itself,
 * while TableCombiners exposes its callbacks as get-only properties.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using static Vallavan.Folder.Combiners;

namespace Vallavan.Folder;

public static partial class Combiners
{
    public sealed partial class ReportCombiners<c, r>
    {
        /// <summary>
        /// Keeps the public and non-public fields and properties of ReportCombiners whenever this
        /// constructor survives trimming, since ToString prints the instance through F#
        /// reflection-based formatting that reads those members at run time.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReportCombiners<,>)
        )]
        public ReportCombiners(
            FSharpFunc<c, FSharpFunc<Folded<ReportDataItems, r>, FSharpFunc<ImmutableArray<Position>, r>>>
                fDataSet,
            FSharpFunc<c, r> fReportDataItemsEmpty,
            FSharpFunc<c, FSharpFunc<Folded<ReportDataItems, r>, FSharpFunc<Folded<ReportDataItems, r>, r>>>
                fReportDataItemsSequence,
            FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<ObjectReference,
                    FSharpFunc<Folded<ReportDataItemElement, r>,
                        FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>>>>
                fReportDataItem,
            FSharpFunc<c, r> fReportColumnsEmpty,
            FSharpFunc<c, FSharpFunc<Folded<ReportColumns, r>, FSharpFunc<Folded<ReportColumns, r>, r>>>
                fReportColumnsSequence,
            FSharpFunc<c,
                FSharpFunc<Identifier, FSharpFunc<Folded<Expression, r>,
                    FSharpFunc<Folded<Property, r>, FSharpFunc<Position, FSharpFunc<ImmutableArray<Position>, r>>>>>>
                fReportColumn,
            FSharpFunc<c, r> fReportDataItemElementEmpty,
            FSharpFunc<c,
                FSharpFunc<Folded<ReportDataItemElement, r>, FSharpFunc<Folded<ReportDataItemElement, r>, r>>>
                fReportDataItemElementSequence,
            FSharpFunc<c, FSharpFunc<Folded<ReportElement, r>, r>> fReportDataItemElement,
            FSharpFunc<c, FSharpFunc<Folded<ReportLayout, r>, r>> fRendering,
            FSharpFunc<c, r> fReportLayoutEmpty,
            FSharpFunc<c, FSharpFunc<Folded<ReportLayout, r>, FSharpFunc<Folded<ReportLayout, r>, r>>>
                fReportLayoutSequence,
            FSharpFunc<c,
                FSharpFunc<Identifier, FSharpFunc<Folded<Property, r>, r>>> fReportLayout,
            FSharpFunc<c, FSharpFunc<Folded<ReportLabel, r>, FSharpFunc<ImmutableArray<Position>, r>>>
                fLabels,
            FSharpFunc<c, r> fReportLabelEmpty,
            FSharpFunc<c,
                FSharpFunc<Folded<ReportLabel, r>, FSharpFunc<Folded<ReportLabel, r>, r>>>
                fReportLabelSequence,
            FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<string,
                FSharpFunc<FSharpOption<LabelAttributes>,
                    FSharpFunc<ImmutableArray<Position>, r>>>>>
                fReportLabel,
            FSharpFunc<c,
                FSharpFunc<Identifier,
                    FSharpFunc<FSharpList<IdentifierEqualsString>, FSharpFunc<ImmutableArray<Position>, r>>>>
                fMultilanguageReportLabel,
            FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<ReportColumns, r>, r>>>
                fDataSetAddColumnsChange,
            FSharpFunc<c, FSharpFunc<Positioning, FSharpFunc<Folded<Identifier, r>,
                FSharpFunc<Folded<ReportDataItems, r>, r>>>> fDataSetAddDataItemsChange,
            FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<Property, r>, r>>>
                fDataSetModifyChange, FSharpFunc<c, r> fDataSetChangeEmpty,
            FSharpFunc<c,
                    FSharpFunc<Folded<DataSetChange, r>, FSharpFunc<Folded<DataSetChange, r>, r>>>
                fDataSetChangeSequence,
            FSharpFunc<c,
                FSharpFunc<Folded<ConcreteDataSetChange, r>, FSharpFunc<ImmutableArray<Position>, r>>>
                fDataSetChange
        )
        {
            // Each argument is stored as given in the member of the same name, with no null check
            // here, so a null callback only fails once the fold invokes it.
            this.fDataSet = fDataSet;
            this.fReportDataItemsEmpty = fReportDataItemsEmpty;
            this.fReportDataItemsSequence = fReportDataItemsSequence;
            this.fReportDataItem = fReportDataItem;
            this.fReportColumnsEmpty = fReportColumnsEmpty;
            this.fReportColumnsSequence = fReportColumnsSequence;
            this.fReportColumn = fReportColumn;
            this.fReportDataItemElementEmpty = fReportDataItemElementEmpty;
            this.fReportDataItemElementSequence = fReportDataItemElementSequence;
            this.fReportDataItemElement = fReportDataItemElement;
            // fRendering receives only the already folded layout result, with no positions, and
            // fReportLayoutEmpty and fReportLayoutSequence are the Empty and Sequence callbacks
            // for that same ReportLayout kind.
            this.fRendering = fRendering;
            this.fReportLayoutEmpty = fReportLayoutEmpty;
            this.fReportLayoutSequence = fReportLayoutSequence;
            this.fReportLayout = fReportLayout;
            // fLabels wraps folded labels with positions, while fReportLabel gets the label text
            // and an optional LabelAttributes as raw values, and fMultilanguageReportLabel gets a
            // plain F# list of IdentifierEqualsString, so these values do not pass through the
            // fold.
            this.fLabels = fLabels;
            this.fReportLabelEmpty = fReportLabelEmpty;
            this.fReportLabelSequence = fReportLabelSequence;
            this.fReportLabel = fReportLabel;
            this.fMultilanguageReportLabel = fMultilanguageReportLabel;
            // Among the data set change callbacks, fDataSetAddDataItemsChange also takes a raw
            // Positioning value before the folded identifier, and fDataSetModifyChange pairs the
            // folded identifier with folded properties.
            this.fDataSetAddColumnsChange = fDataSetAddColumnsChange;
            this.fDataSetAddDataItemsChange = fDataSetAddDataItemsChange;
            this.fDataSetModifyChange = fDataSetModifyChange;
            this.fDataSetChangeEmpty = fDataSetChangeEmpty;
            this.fDataSetChangeSequence = fDataSetChangeSequence;
            this.fDataSetChange = fDataSetChange;
        }

        /// <summary>
        /// The %+A format prints the record-like structure including non-public members, and the
        /// PrintfFormat type arguments make Invoke take this instance and return the formatted
        /// string.
        /// </summary>
        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<ReportCombiners<c, r>, string>, Unit, string, string,
                        ReportCombiners<c, r>>("%+A"))
                .Invoke(this);
    }

    [Serializable]
    public sealed partial class TableCombiners<c, r>
    {
        /// <summary>
        /// Result for an empty key list, computed from the context alone.
        /// </summary>
        public FSharpFunc<c, r> fKeyEmpty { get; }
        /// <summary>
        /// Joins two folded key results into one, so a list of keys folds pairwise down to a single
        /// r.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Folded<Key, r>, FSharpFunc<Folded<Key, r>, r>>> fKeySequence { get; }
        /// <summary>
        /// Wraps the folded key list result together with its positions.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Folded<Key, r>, FSharpFunc<ImmutableArray<Position>, r>>> fKeys { get; }

        /// <summary>
        /// A bool flag and the key's Identifier arrive raw, while the key's identifier list and
        /// properties arrive as Folded results.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<bool, FSharpFunc<Identifier,
            FSharpFunc<Folded<FSharpList<Identifier>, r>, FSharpFunc<Folded<Property, r>,
                FSharpFunc<ImmutableArray<Position>, r>>>>>> fKey { get; }

        /// <summary>
        /// Joins two folded field results into one, in the same way fKeySequence does for keys.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Folded<Field, r>, FSharpFunc<Folded<Field, r>, r>>>
            fFieldSequence { get; }

        /// <summary>
        /// The field header comes as a tuple of an int, a bool, an Identifier and the
        /// TypeDefinition, next to the TypeDefinition's own Folded result, so a callback can read
        /// either the raw type or its folded value.
        /// </summary>
        public FSharpFunc<c,
            FSharpFunc<Tuple<int, bool, Identifier, TypeDefinition>, FSharpFunc<Folded<TypeDefinition, r>,
                FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fField { get; }

        /// <summary>
        /// Unlike fField, a field modification names its target through a folded Identifier and
        /// carries no type.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Folded<Identifier, r>,
            FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fFieldModification { get; }

        /// <summary>
        /// Wraps folded fields with positions, matching fKeys.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Folded<Field, r>, FSharpFunc<ImmutableArray<Position>, r>>>
            fFields { get; }

        /// <summary>
        /// Empty callback for field group lists, taking only the context like fKeyEmpty.
        /// </summary>
        public FSharpFunc<c, r> fFieldGroupEmpty { get; }

        /// <summary>
        /// Joins two folded field group results, like fKeySequence.
        /// </summary>
        public FSharpFunc<c,
                FSharpFunc<Folded<FieldGroup, r>, FSharpFunc<Folded<FieldGroup, r>, r>>>
            fFieldGroupSequence { get; }

        /// <summary>
        /// The optional int comes as an FSharpOption, so an absent value is None rather than a
        /// number.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<FSharpOption<int>, FSharpFunc<Identifier,
            FSharpFunc<Folded<FSharpList<Identifier>, r>, FSharpFunc<Folded<Property, r>,
                FSharpFunc<ImmutableArray<Position>, r>>>>>> fFieldGroup { get; }

        /// <summary>
        /// The FieldGroupModification value is passed raw, between the folded target identifier and
        /// the folded identifier list.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<FieldGroupModification,
            FSharpFunc<Folded<FSharpList<Identifier>, r>, FSharpFunc<Folded<Property, r>,
                FSharpFunc<ImmutableArray<Position>, r>>>>>> fFieldGroupModification { get; }

        /// <summary>
        /// Wraps folded field groups with their positions, matching fKeys and fFields.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Folded<FieldGroup, r>, FSharpFunc<ImmutableArray<Position>, r>>>
            fFieldGroups { get; }
    }
}
