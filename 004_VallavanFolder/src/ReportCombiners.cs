/*
 * Holds twenty-five curried functions that each take a context of type c first and produce a
 * result of type r. There is one function per kind of report syntax: data sets, data items and
 * their elements, columns, layouts and rendering, labels, and data-set changes. Six node kinds
 * come as a triple: an Empty function building r from the context alone, a Sequence function
 * taking two Folded values of that kind, and an item function taking the node's parts, some
 * already as Folded<…, r>. The constructor copies each argument into an internal field, and a
 * matching read-only property hands it back, so the set cannot change after construction.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;

namespace Vallavan.Folder;

/// <summary>
/// Serializable and the RecordType mapping let F# code and FSharp.Reflection treat this sealed
/// class as an immutable record whose fields are the properties numbered 0 to 24 below.
/// </summary>
[global::System.Serializable]
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
public sealed class ReportCombiners<c, r>
{
    /// <summary>
    /// DebuggerBrowsable(Never) hides each backing field from debugger views so only the f-prefixed
    /// properties show; being internal, the fields can also be read directly inside the assembly.
    /// This one takes the context, a Folded&lt;ReportDataItems, r&gt;, then the positions array.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.FSharpFunc<Folded<ReportDataItems, r>, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>> dataSetFunc;

    /// <summary>
    /// Takes only the context, so the r it gives for a data-item list with no items can vary with
    /// nothing but c.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpFunc<c, r> reportDataItemsEmptyFunc;

    /// <summary>
    /// Receives two Folded&lt;ReportDataItems, r&gt; values after the context; since both operands
    /// share one type, results for longer lists can be built from repeated calls, with the empty
    /// function above as the base.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.FSharpFunc<Folded<ReportDataItems, r>, global::Microsoft.FSharp.Core.FSharpFunc<Folded<ReportDataItems, r>, r>>> reportDataItemsSequenceFunc;

    /// <summary>
    /// Six applications in order: context, Identifier, ObjectReference, folded data-item elements,
    /// folded properties, positions array. Only the elements and properties arrive as Folded
    /// values; the identifier and object reference come in plain.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.FSharpFunc<Identifier, global::Microsoft.FSharp.Core.FSharpFunc<ObjectReference, global::Microsoft.FSharp.Core.FSharpFunc<Folded<ReportDataItemElement, r>, global::Microsoft.FSharp.Core.FSharpFunc<Folded<Property, r>, global::Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>>> reportDataItemFunc;

    /// <summary>
    /// Result for a column list with no columns, from the context alone.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpFunc<c, r> reportColumnsEmptyFunc;

    /// <summary>
    /// Same shape as the data-items sequence function, but over Folded&lt;ReportColumns, r&gt;.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.FSharpFunc<Folded<ReportColumns, r>, global::Microsoft.FSharp.Core.FSharpFunc<Folded<ReportColumns, r>, r>>> reportColumnsSequenceFunc;

    /// <summary>
    /// Takes a single Position just before the positions array: context, Identifier, folded
    /// Expression, folded properties, Position, then ImmutableArray&lt;Position&gt;. The two
    /// position parameters have distinct types, so neither can be passed in the other's slot.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.FSharpFunc<Identifier, global::Microsoft.FSharp.Core.FSharpFunc<Folded<Expression, r>, global::Microsoft.FSharp.Core.FSharpFunc<Folded<Property, r>, global::Microsoft.FSharp.Core.FSharpFunc<Position, global::Microsoft.FSharp.Core.FSharpFunc<ImmutableArray<Position>, r>>>>>> reportColumnFunc;

    /// <summary>
    /// Empty case for data-item elements, paired with the sequence function in the next field.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpFunc<c, r> reportDataItemElementEmptyFunc;

    /// <summary>
    /// Receives two Folded&lt;ReportDataItemElement, r&gt; values after the context and yields one
    /// r.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.FSharpFunc<Folded<ReportDataItemElement, r>, global::Microsoft.FSharp.Core.FSharpFunc<Folded<ReportDataItemElement, r>, r>>> reportDataItemElementSequenceFunc;

    /// <summary>
    /// Takes a Folded&lt;ReportElement, r&gt; rather than anything typed ReportDataItemElement, so
    /// the r for a data-item element is made from the value already produced for a ReportElement.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.FSharpFunc<Folded<ReportElement, r>, r>> reportDataItemElementFunc;

    /// <summary>
    /// Takes only a Folded&lt;ReportLayout, r&gt; after the context and, unlike the data-set and
    /// labels functions, no positions array.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.FSharpFunc<Folded<ReportLayout, r>, r>> renderingFunc;

    /// <summary>
    /// Result for a layout list with no layouts, from the context alone.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpFunc<c, r> reportLayoutEmptyFunc;

    /// <summary>
    /// Receives two Folded&lt;ReportLayout, r&gt; values after the context.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.FSharpFunc<Folded<ReportLayout, r>, global::Microsoft.FSharp.Core.FSharpFunc<Folded<ReportLayout, r>, r>>> reportLayoutSequenceFunc;

    /// <summary>
    /// A single layout is built from a plain Identifier and folded properties; no positions array
    /// is passed.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.FSharpFunc<Identifier, global::Microsoft.FSharp.Core.FSharpFunc<Folded<Property, r>, r>>> reportLayoutFunc;

    /// <summary>
    /// Takes a Folded&lt;ReportLabel, r&gt; and then positions, the same shape as the data-set
    /// function.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.FSharpFunc<Folded<ReportLabel, r>, global::Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>> labelsFunc;

    /// <summary>
    /// Result for a label list with no labels, from the context alone.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpFunc<c, r> reportLabelEmptyFunc;

    /// <summary>
    /// Receives two Folded&lt;ReportLabel, r&gt; values after the context.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.FSharpFunc<Folded<ReportLabel, r>, global::Microsoft.FSharp.Core.FSharpFunc<Folded<ReportLabel, r>, r>>> reportLabelSequenceFunc;

    /// <summary>
    /// Context, Identifier, label text as a string, an optional LabelAttributes, then positions; F#
    /// None is null at runtime. From C#:
    /// fReportLabel.Invoke(ctx).Invoke(id).Invoke(text).Invoke(FSharpOption&lt;LabelAttributes&gt;.None).Invoke(positions)
    /// returns r after five Invoke steps.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.FSharpFunc<Identifier, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<FSharpOption<LabelAttributes>, global::Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> reportLabelFunc;

    /// <summary>
    /// The texts arrive as an F# list of IdentifierEqualsString instead of one string, and there is
    /// no attributes parameter; like the single-language function it returns r.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.FSharpFunc<Identifier, global::Microsoft.FSharp.Core.FSharpFunc<FSharpList<IdentifierEqualsString>, global::Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>> multilanguageReportLabelFunc;

    /// <summary>
    /// Both parameters after the context are Folded: the Identifier here is folded, whereas item
    /// functions such as reportDataItemFunc take a plain Identifier.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.FSharpFunc<Folded<Identifier, r>, global::Microsoft.FSharp.Core.FSharpFunc<Folded<ReportColumns, r>, r>>> dataSetAddColumnsChangeFunc;

    /// <summary>
    /// Only this function takes a Positioning; it comes as a plain value right after the context,
    /// before the folded identifier and data items.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.FSharpFunc<Positioning, global::Microsoft.FSharp.Core.FSharpFunc<Folded<Identifier, r>, global::Microsoft.FSharp.Core.FSharpFunc<Folded<ReportDataItems, r>, r>>>> dataSetAddDataItemsChangeFunc;

    /// <summary>
    /// Folded identifier, then folded properties; no positions array is passed.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.FSharpFunc<Folded<Identifier, r>, global::Microsoft.FSharp.Core.FSharpFunc<Folded<Property, r>, r>>> dataSetModifyChangeFunc;

    /// <summary>
    /// Result for a change list with no changes, from the context alone.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpFunc<c, r> dataSetChangeEmptyFunc;

    /// <summary>
    /// Receives two Folded&lt;DataSetChange, r&gt; values after the context.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.FSharpFunc<Folded<DataSetChange, r>, global::Microsoft.FSharp.Core.FSharpFunc<Folded<DataSetChange, r>, r>>> dataSetChangeSequenceFunc;

    /// <summary>
    /// Takes a Folded&lt;ConcreteDataSetChange, r&gt; and positions; the three concrete change
    /// functions above take no positions array, so in this record positions for a change arrive
    /// only here.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.FSharpFunc<Folded<ConcreteDataSetChange, r>, global::Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>> dataSetChangeFunc;

    // ------------------------------------------------------------------
    // Container combiners (DataSet, ReportColumns, ReportDataItems, etc.)
    // ------------------------------------------------------------------

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public FSharpFunc<c, FSharpFunc<Folded<ReportDataItems, r>, FSharpFunc<ImmutableArray<Position>, r>>> fDataSet
    {
        // DebuggerNonUserCode on each getter lets the debugger step over it under Just My Code.
        // The getter returns the stored function reference itself, so it is the same object given
        // to the constructor.
        [global::System.Diagnostics.DebuggerNonUserCode]
        get => dataSetFunc;
    }

    /// <summary>
    /// The Field index matches this property's position among the constructor parameters; F# record
    /// reflection orders fields by these indices, so indices and parameter order must stay in step.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public FSharpFunc<c, r> fReportDataItemsEmpty
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get => reportDataItemsEmptyFunc;
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    public FSharpFunc<c, FSharpFunc<Folded<ReportDataItems, r>, FSharpFunc<Folded<ReportDataItems, r>, r>>> fReportDataItemsSequence
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get => reportDataItemsSequenceFunc;
    }

    /// <summary>
    /// Reading this gives a function of the context; each Invoke peels one layer, so five more
    /// Invoke calls follow before an r is produced.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
    public FSharpFunc<c,
                    FSharpFunc<Identifier,
                        FSharpFunc<ObjectReference,
                            FSharpFunc<Folded<ReportDataItemElement, r>,
                                FSharpFunc<Folded<Property, r>,
                                    FSharpFunc<ImmutableArray<Position>, r>>>>>> fReportDataItem
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get => reportDataItemFunc;
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
    public FSharpFunc<c, r> fReportColumnsEmpty
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get => reportColumnsEmptyFunc;
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
    public FSharpFunc<c, FSharpFunc<Folded<ReportColumns, r>, FSharpFunc<Folded<ReportColumns, r>, r>>> fReportColumnsSequence
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get => reportColumnsSequenceFunc;
    }

    /// <summary>
    /// Six layers like fReportDataItem, but the fifth argument is a single Position rather than an
    /// ObjectReference-first sequence.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
    public FSharpFunc<c,
                    FSharpFunc<Identifier,
                        FSharpFunc<Folded<Expression, r>,
                            FSharpFunc<Folded<Property, r>,
                                FSharpFunc<Position,
                                    FSharpFunc<ImmutableArray<Position>, r>>>>>> fReportColumn
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get => reportColumnFunc;
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
    public FSharpFunc<c, r> fReportDataItemElementEmpty
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get => reportDataItemElementEmptyFunc;
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 8)]
    public FSharpFunc<c, FSharpFunc<Folded<ReportDataItemElement, r>, FSharpFunc<Folded<ReportDataItemElement, r>, r>>> fReportDataItemElementSequence
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get => reportDataItemElementSequenceFunc;
    }

    /// <summary>
    /// Two layers only: context, then the folded report element.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 9)]
    public FSharpFunc<c, FSharpFunc<Folded<ReportElement, r>, r>> fReportDataItemElement
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get => reportDataItemElementFunc;
    }

    /// <summary>
    /// Two layers only: context, then the folded layout.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 10)]
    public FSharpFunc<c, FSharpFunc<Folded<ReportLayout, r>, r>> fRendering
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get => renderingFunc;
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 11)]
    public FSharpFunc<c, r> fReportLayoutEmpty
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get => reportLayoutEmptyFunc;
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 12)]
    public FSharpFunc<c, FSharpFunc<Folded<ReportLayout, r>, FSharpFunc<Folded<ReportLayout, r>, r>>> fReportLayoutSequence
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get => reportLayoutSequenceFunc;
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 13)]
    public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Property, r>, r>>> fReportLayout
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get => reportLayoutFunc;
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 14)]
    public FSharpFunc<c, FSharpFunc<Folded<ReportLabel, r>, FSharpFunc<ImmutableArray<Position>, r>>> fLabels
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get => labelsFunc;
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 15)]
    public FSharpFunc<c, r> fReportLabelEmpty
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get => reportLabelEmptyFunc;
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 16)]
    public FSharpFunc<c, FSharpFunc<Folded<ReportLabel, r>, FSharpFunc<Folded<ReportLabel, r>, r>>> fReportLabelSequence
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get => reportLabelSequenceFunc;
    }

    /// <summary>
    /// Five layers; the FSharpOption layer accepts null for F# None.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 17)]
    public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<string, FSharpFunc<FSharpOption<LabelAttributes>, FSharpFunc<ImmutableArray<Position>, r>>>>> fReportLabel
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get => reportLabelFunc;
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 18)]
    public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<FSharpList<IdentifierEqualsString>, FSharpFunc<ImmutableArray<Position>, r>>>> fMultilanguageReportLabel
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get => multilanguageReportLabelFunc;
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 19)]
    public FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<ReportColumns, r>, r>>> fDataSetAddColumnsChange
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get => dataSetAddColumnsChangeFunc;
    }

    /// <summary>
    /// Four layers: context, Positioning, folded identifier, folded data items.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 20)]
    public FSharpFunc<c, FSharpFunc<Positioning, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<ReportDataItems, r>, r>>>> fDataSetAddDataItemsChange
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get => dataSetAddDataItemsChangeFunc;
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 21)]
    public FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<Property, r>, r>>> fDataSetModifyChange
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get => dataSetModifyChangeFunc;
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 22)]
    public FSharpFunc<c, r> fDataSetChangeEmpty
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get => dataSetChangeEmptyFunc;
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 23)]
    public FSharpFunc<c, FSharpFunc<Folded<DataSetChange, r>, FSharpFunc<Folded<DataSetChange, r>, r>>> fDataSetChangeSequence
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get => dataSetChangeSequenceFunc;
    }

    /// <summary>
    /// Index 24 is the last; the constructor's final parameter must stay fDataSetChange to keep
    /// record order.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 24)]
    public FSharpFunc<c, FSharpFunc<Folded<ConcreteDataSetChange, r>, FSharpFunc<ImmutableArray<Position>, r>>> fDataSetChange
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get => dataSetChangeFunc;
    }

    /// <summary>
    /// DynamicDependency keeps all public and non-public fields and properties of
    /// ReportCombiners&lt;,&gt; whenever the trimmer keeps this constructor; the reflection-based
    /// %+A printing in ToString and F# record reflection both read them.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(
        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
        | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
        | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties
        | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(ReportCombiners<,>))]
    public ReportCombiners(FSharpFunc<c, FSharpFunc<Folded<ReportDataItems, r>, FSharpFunc<ImmutableArray<Position>, r>>> fDataSet, FSharpFunc<c, r> fReportDataItemsEmpty, FSharpFunc<c, FSharpFunc<Folded<ReportDataItems, r>, FSharpFunc<Folded<ReportDataItems, r>, r>>> fReportDataItemsSequence, FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<Folded<ReportDataItemElement, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>>>> fReportDataItem, FSharpFunc<c, r> fReportColumnsEmpty, FSharpFunc<c, FSharpFunc<Folded<ReportColumns, r>, FSharpFunc<Folded<ReportColumns, r>, r>>> fReportColumnsSequence, FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<Position, FSharpFunc<ImmutableArray<Position>, r>>>>>> fReportColumn, FSharpFunc<c, r> fReportDataItemElementEmpty, FSharpFunc<c, FSharpFunc<Folded<ReportDataItemElement, r>, FSharpFunc<Folded<ReportDataItemElement, r>, r>>> fReportDataItemElementSequence, FSharpFunc<c, FSharpFunc<Folded<ReportElement, r>, r>> fReportDataItemElement, FSharpFunc<c, FSharpFunc<Folded<ReportLayout, r>, r>> fRendering, FSharpFunc<c, r> fReportLayoutEmpty, FSharpFunc<c, FSharpFunc<Folded<ReportLayout, r>, FSharpFunc<Folded<ReportLayout, r>, r>>> fReportLayoutSequence, FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Property, r>, r>>> fReportLayout, FSharpFunc<c, FSharpFunc<Folded<ReportLabel, r>, FSharpFunc<ImmutableArray<Position>, r>>> fLabels, FSharpFunc<c, r> fReportLabelEmpty, FSharpFunc<c, FSharpFunc<Folded<ReportLabel, r>, FSharpFunc<Folded<ReportLabel, r>, r>>> fReportLabelSequence, FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<string, FSharpFunc<FSharpOption<LabelAttributes>, FSharpFunc<ImmutableArray<Position>, r>>>>> fReportLabel, FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<FSharpList<IdentifierEqualsString>, FSharpFunc<ImmutableArray<Position>, r>>>> fMultilanguageReportLabel, FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<ReportColumns, r>, r>>> fDataSetAddColumnsChange, FSharpFunc<c, FSharpFunc<Positioning, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<ReportDataItems, r>, r>>>> fDataSetAddDataItemsChange, FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<Property, r>, r>>> fDataSetModifyChange, FSharpFunc<c, r> fDataSetChangeEmpty, FSharpFunc<c, FSharpFunc<Folded<DataSetChange, r>, FSharpFunc<Folded<DataSetChange, r>, r>>> fDataSetChangeSequence, FSharpFunc<c, FSharpFunc<Folded<ConcreteDataSetChange, r>, FSharpFunc<ImmutableArray<Position>, r>>> fDataSetChange) : base()
    {
        // Each argument is stored as given, with no null check; a null function is noticed only
        // when a caller reads its property and invokes it, which then throws
        // NullReferenceException.
        dataSetFunc = fDataSet;
        reportDataItemsEmptyFunc = fReportDataItemsEmpty;
        reportDataItemsSequenceFunc = fReportDataItemsSequence;
        reportDataItemFunc = fReportDataItem;
        reportColumnsEmptyFunc = fReportColumnsEmpty;
        reportColumnsSequenceFunc = fReportColumnsSequence;
        reportColumnFunc = fReportColumn;
        reportDataItemElementEmptyFunc = fReportDataItemElementEmpty;
        reportDataItemElementSequenceFunc = fReportDataItemElementSequence;
        reportDataItemElementFunc = fReportDataItemElement;
        renderingFunc = fRendering;
        reportLayoutEmptyFunc = fReportLayoutEmpty;
        reportLayoutSequenceFunc = fReportLayoutSequence;
        reportLayoutFunc = fReportLayout;
        labelsFunc = fLabels;
        reportLabelEmptyFunc = fReportLabelEmpty;
        reportLabelSequenceFunc = fReportLabelSequence;
        reportLabelFunc = fReportLabel;
        multilanguageReportLabelFunc = fMultilanguageReportLabel;
        dataSetAddColumnsChangeFunc = fDataSetAddColumnsChange;
        dataSetAddDataItemsChangeFunc = fDataSetAddDataItemsChange;
        dataSetModifyChangeFunc = fDataSetModifyChange;
        dataSetChangeEmptyFunc = fDataSetChangeEmpty;
        dataSetChangeSequenceFunc = fDataSetChangeSequence;
        dataSetChangeFunc = fDataSetChange;
    }

    /// <summary>
    /// Replaces object.ToString with F# structured formatting, so the output lists the record's
    /// fields by name instead of the bare type name.
    /// </summary>
    public override string ToString()
    {
        // The PrintfFormat type arguments say the format consumes one ReportCombiners<c, r> and
        // yields a string; PrintFormatToString turns it into a function, and Invoke(this) applies
        // it. A new format object is built on every call.
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<ReportCombiners<c, r>, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<ReportCombiners<c, r>, string>, global::Microsoft.FSharp.Core.Unit, string, string, ReportCombiners<c, r>>("%+A")).Invoke(this);
    }
}
