/*
 * Exposes the stored per-node functions of a generic folder over the Vallavan.Syntax tree as
 * read-only properties. They cover report, request page, query, XmlPort, enum, control add-in,
 * .NET and annotation nodes, plus the whole object. Each function is curried: applied first to a
 * syntax value, it yields a function from c to c, so a caller threads one accumulated value of
 * type c through successive nodes. Each getter returns its backing field as is. Its
 * CompilationMapping attribute fixes the property's position, 53 to 81, in the F# record field
 * order that FSharp.Core reflection reads.
 */
namespace Vallavan.Folder
{
    using System;
    using Microsoft.FSharp.Core;
    using Vallavan.Syntax;

    public static partial class ContextBuilder
    {
        public sealed partial class SyntaxFolder<c>
        {
            /// <summary>
            /// A request page extension arrives as one six-item tuple: properties, optional
            /// extension layout and actions, a member tuple of variable lists, procedures, events
            /// and positions, then an identifier and a second position array. The caller builds the
            /// whole tuple before the first application.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 53)]
            public FSharpFunc<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Position>>, Identifier, global::System.Collections.Immutable.ImmutableArray<Position>>, FSharpFunc<c, c>> fRequestPageExtension => this.requestPageExtensionFolder;

            /// <summary>
            /// The function is applied in two steps, for example
            /// folder.fDataSet.Invoke(dataSet).Invoke(state), which yields the new state. The first
            /// call alone gives a function that can be reused on many states.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 54)]
            public FSharpFunc<DataSet, FSharpFunc<c, c>> fDataSet => this.dataSetFolder;

            /// <summary>
            /// DebuggerNonUserCode marks this getter as non-user code, so a debugger running with
            /// Just My Code steps over it rather than into it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 55)]
            public FSharpFunc<ReportDataItem, FSharpFunc<c, c>> fReportDataItem => this.reportDataItemFolder;

            /// <summary>
            /// The collection node has its own entry, separate from fReportDataItem. This getter
            /// does not reach that function itself.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 56)]
            public FSharpFunc<ReportDataItems, FSharpFunc<c, c>> fReportDataItems => this.reportDataItemsFolder;

            /// <summary>
            /// The field indices rise by one per property in the order declared here, from 53
            /// through 81, with no gaps.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 57)]
            public FSharpFunc<ReportDataItemElement, FSharpFunc<c, c>> fReportDataItemElement => this.reportDataItemElementFolder;

            /// <summary>
            /// A report column is folded on its own, through its own function.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 58)]
            public FSharpFunc<ReportColumn, FSharpFunc<c, c>> fReportColumn => this.reportColumnFolder;

            /// <summary>
            /// The element type here is ReportElement, distinct from ReportDataItemElement above.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 59)]
            public FSharpFunc<ReportElement, FSharpFunc<c, c>> fReportElement => this.reportElementFolder;

            /// <summary>
            /// Rendering is folded here on its own; in fReportBody and fReportExtensionBody it
            /// appears only as an optional item.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 60)]
            public FSharpFunc<Rendering, FSharpFunc<c, c>> fRendering => this.renderingFolder;

            /// <summary>
            /// A report layout takes one application to the node, then one to the state.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 61)]
            public FSharpFunc<ReportLayout, FSharpFunc<c, c>> fReportLayout => this.reportLayoutFolder;

            /// <summary>
            /// Labels is the collection form, and fReportLabel handles a single label.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 62)]
            public FSharpFunc<Labels, FSharpFunc<c, c>> fLabels => this.labelsFolder;

            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 63)]
            public FSharpFunc<ReportLabel, FSharpFunc<c, c>> fReportLabel => this.reportLabelFolder;

            /// <summary>
            /// The report body is a six-item tuple. Its third item is an optional nested tuple
            /// shaped like a request page body, with PageLayout and PageActions rather than the
            /// extension forms used by fRequestPageExtension. Its last item is the same four-part
            /// member tuple of variables, procedures, events and positions.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 64)]
            public FSharpFunc<Tuple<Property, FSharpOption<DataSet>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Position>>, Identifier, global::System.Collections.Immutable.ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Position>>>, FSharpFunc<c, c>> fReportBody => this.reportBodyFolder;

            /// <summary>
            /// This matches fReportBody item by item, except for two items: DataSetChanges replaces
            /// DataSet, and the nested optional request page uses PageExtensionLayout and
            /// PageExtensionActions. Code handling both bodies can therefore share only the
            /// property, rendering, labels and member-tuple parts.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 65)]
            public FSharpFunc<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Position>>, Identifier, global::System.Collections.Immutable.ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Position>>>, FSharpFunc<c, c>> fReportExtensionBody => this.reportExtensionBodyFolder;

            /// <summary>
            /// A single dataset change has its own function, apart from the DataSetChanges
            /// collection inside fReportExtensionBody.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 66)]
            public FSharpFunc<DataSetChange, FSharpFunc<c, c>> fDataSetChange => this.dataSetChangeFolder;

            /// <summary>
            /// ConcreteDataSetChange is a separate type from DataSetChange, with its own function.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 67)]
            public FSharpFunc<ConcreteDataSetChange, FSharpFunc<c, c>> fConcreteDataSetChange => this.concreteDataSetChangeFolder;

            /// <summary>
            /// QueryElements is the collection form, and fQueryElement handles one element.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 68)]
            public FSharpFunc<QueryElements, FSharpFunc<c, c>> fQueryElements => this.queryElementsFolder;

            /// <summary>
            /// One query element maps state c to a new c.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 69)]
            public FSharpFunc<QueryElement, FSharpFunc<c, c>> fQueryElement => this.queryElementFolder;

            /// <summary>
            /// The XmlPort schema is folded alone here; fXmlPortBody carries it only as an optional
            /// item.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 70)]
            public FSharpFunc<XmlPortSchema, FSharpFunc<c, c>> fXmlPortSchema => this.xmlPortSchemaFolder;

            /// <summary>
            /// A single XmlPort node has its own function, separate from the schema.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 71)]
            public FSharpFunc<XmlPortNode, FSharpFunc<c, c>> fXmlPortNode => this.xmlPortNodeFolder;

            /// <summary>
            /// The query body tuple has three items, and its QueryElements is required, not
            /// optional. Folding the body always has elements to pass on, unlike the optional
            /// dataset in fReportBody.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 72)]
            public FSharpFunc<Tuple<Property, QueryElements, Tuple<Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Position>>>, FSharpFunc<c, c>> fQueryBody => this.queryBodyFolder;

            /// <summary>
            /// The XmlPort body holds an optional schema and an optional request page in the plain
            /// page shape. It has no rendering or labels item, so it shares only the properties and
            /// the trailing member tuple with the report bodies.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 73)]
            public FSharpFunc<Tuple<Property, FSharpOption<XmlPortSchema>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Position>>, Identifier, global::System.Collections.Immutable.ImmutableArray<Position>>>, Tuple<Microsoft.FSharp.Collections.FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Position>>>, FSharpFunc<c, c>> fXmlPortBody => this.xmlPortBodyFolder;

            /// <summary>
            /// The enum value is folded without its owning properties.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 74)]
            public FSharpFunc<EnumValue, FSharpFunc<c, c>> fEnumValue => this.enumValueFolder;

            /// <summary>
            /// The second item is one EnumValue, not a collection, as the tuple type shows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 75)]
            public FSharpFunc<Tuple<Property, EnumValue>, FSharpFunc<c, c>> fEnumBody => this.enumBodyFolder;

            /// <summary>
            /// A control add-in body carries procedures and events but no variable list or position
            /// array, unlike the other body tuples here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 76)]
            public FSharpFunc<Tuple<Property, ProcedureDeclaration, EventDeclaration>, FSharpFunc<c, c>> fControlAddInBody => this.controlAddInBodyFolder;

            /// <summary>
            /// The .NET body pairs properties with one DotNetAssembly. fDotNetAssembly can fold
            /// that assembly alone.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 77)]
            public FSharpFunc<Tuple<Property, DotNetAssembly>, FSharpFunc<c, c>> fDotNetBody => this.dotNetBodyFolder;

            /// <summary>
            /// An assembly is folded separately from the type declarations listed under
            /// fDotNetTypeDeclaration.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 78)]
            public FSharpFunc<DotNetAssembly, FSharpFunc<c, c>> fDotNetAssembly => this.dotNetAssemblyFolder;

            /// <summary>
            /// Each .NET type declaration maps state c to a new c.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 79)]
            public FSharpFunc<DotNetTypeDeclaration, FSharpFunc<c, c>> fDotNetTypeDeclaration => this.dotNetTypeDeclarationFolder;

            /// <summary>
            /// Annotation nodes are folded with the same two-step shape as every other entry.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 80)]
            public FSharpFunc<Annotation, FSharpFunc<c, c>> fAnnotation => this.annotationFolder;

            /// <summary>
            /// The property name and the parameter type differ; the function takes an AlObject, and
            /// that type decides what can be passed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 81)]
            public FSharpFunc<AlObject, FSharpFunc<c, c>> fNavObject => this.navObjectFolder;
        }
    }
}
