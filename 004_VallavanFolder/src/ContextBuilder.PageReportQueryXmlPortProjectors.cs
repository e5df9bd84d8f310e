/*
 * Turns page, report, query and XmlPort syntax into no-op updates of a value of type T, using
 * pairs of F# function objects nested in ContextBuilder. Each projector takes one syntax value, or
 * a tuple of a body's parts, and ignores it. It then returns the matching identity function, which
 * hands back whatever T it is given. Applied curried, projector.Invoke(node).Invoke(state)
 * therefore yields state itself. The pairs share nothing but their static Instance singletons, so
 * no call allocates and the order of calls makes no difference.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder;

public static partial class ContextBuilder
{
    /// <summary>
    /// Curried two-step function. The first Invoke takes a page body tuple: a property, an optional
    /// layout, optional actions, the members tuple of variable, procedure and event declarations
    /// with positions, an identifier and a position array. The second step is the identity on T.
    /// </summary>
    [Serializable]
    internal sealed class PageBodyProjector<T> : FSharpFunc<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, FSharpFunc<T, T>> {
        /// <summary>
        /// There is one shared object per closed type T, because a static field of a generic class
        /// exists once for each type argument, so PageBodyProjector&lt;int&gt; and
        /// PageBodyProjector&lt;string&gt; hold separate instances.
        /// </summary>
        internal static readonly PageBodyProjector<T> Instance = new PageBodyProjector<T>();

        /// <summary>
        /// The constructor is internal and does no work, and the debugger steps over it as non-user
        /// code.
        /// </summary>
        [DebuggerNonUserCode]
        internal PageBodyProjector() {
        }

        /// <summary>
        /// The body tuple is never read, so a null or partly empty body gives the same result as a
        /// full one, and none of its options or lists is inspected.
        /// </summary>
        public override FSharpFunc<T, T> Invoke(Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>> pageBody) {
            // Returns the same singleton on every call, so results compare equal by reference and
            // no closure is allocated per node.
            return PageBodyIdentity<T>.Instance;
        }
    }

    /// <summary>
    /// Identity function on T that finishes the page body projection.
    /// </summary>
    [Serializable]
    internal sealed class PageBodyIdentity<T> : FSharpFunc<T, T> {
        /// <summary>
        /// Created once per type argument, like the projector's Instance, and returned by every
        /// PageBodyProjector&lt;T&gt;.Invoke.
        /// </summary>
        internal static readonly PageBodyIdentity<T> Instance = new PageBodyIdentity<T>();

        [DebuggerNonUserCode]
        internal PageBodyIdentity() {
        }

        /// <summary>
        /// Passes its argument through unchanged. With T as int, Invoke(5) returns 5, and for a
        /// reference type a null argument comes back as null.
        /// </summary>
        public override T Invoke(T x) {
            return x;
        }
    }

    /// <summary>
    /// Same shape as the page body projector, but for page extensions: the layout and actions slots
    /// use the extension types, while the members tuple, identifier and positions keep the same
    /// types.
    /// </summary>
    [Serializable]
    internal sealed class PageExtensionBodyProjector<T> : FSharpFunc<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, FSharpFunc<T, T>> {
        internal static readonly PageExtensionBodyProjector<T> Instance = new PageExtensionBodyProjector<T>();

        [DebuggerNonUserCode]
        internal PageExtensionBodyProjector() {
        }

        /// <summary>
        /// Ignores the extension body and hands back the extension identity singleton, so
        /// projector.Invoke(body).Invoke(state) is simply state.
        /// </summary>
        public override FSharpFunc<T, T> Invoke(Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>> pageExtensionBody) {
            return PageExtensionBodyIdentity<T>.Instance;
        }
    }

    /// <summary>
    /// Pass-through on T returned by PageExtensionBodyProjector. As an FSharpFunc&lt;T, T&gt; it
    /// behaves exactly like the other identity classes in this file.
    /// </summary>
    [Serializable]
    internal sealed class PageExtensionBodyIdentity<T> : FSharpFunc<T, T> {
        internal static readonly PageExtensionBodyIdentity<T> Instance = new PageExtensionBodyIdentity<T>();

        [DebuggerNonUserCode]
        internal PageExtensionBodyIdentity() {
        }

        /// <summary>
        /// Returns x as given, so a page extension leaves the threaded value unchanged.
        /// </summary>
        public override T Invoke(T x) {
            return x;
        }
    }

    /// <summary>
    /// Projector for a single DataSet, which discards the dataset and produces only its identity
    /// function.
    /// </summary>
    [Serializable]
    internal sealed class DataSetProjector<T> : FSharpFunc<DataSet, FSharpFunc<T, T>> {
        internal static readonly DataSetProjector<T> Instance = new DataSetProjector<T>();

        [DebuggerNonUserCode]
        internal DataSetProjector() {
        }

        /// <summary>
        /// Any DataSet, null included, maps to the one DataSetIdentity&lt;T&gt; instance.
        /// </summary>
        public override FSharpFunc<T, T> Invoke(DataSet dataSet) {
            return DataSetIdentity<T>.Instance;
        }
    }

    [Serializable]
    internal sealed class DataSetIdentity<T> : FSharpFunc<T, T> {
        internal static readonly DataSetIdentity<T> Instance = new DataSetIdentity<T>();

        [DebuggerNonUserCode]
        internal DataSetIdentity() {
        }

        /// <summary>
        /// Returns x untouched, so passing a DataSet through this pair leaves the accumulated T as
        /// it was.
        /// </summary>
        public override T Invoke(T x) {
            return x;
        }
    }

    /// <summary>
    /// Projector for one ReportDataItem, unlike ReportDataItemsProjector below, which takes the
    /// whole ReportDataItems value.
    /// </summary>
    [Serializable]
    internal sealed class ReportDataItemProjector<T> : FSharpFunc<ReportDataItem, FSharpFunc<T, T>> {
        internal static readonly ReportDataItemProjector<T> Instance = new ReportDataItemProjector<T>();

        [DebuggerNonUserCode]
        internal ReportDataItemProjector() {
        }

        /// <summary>
        /// Nothing inside the data item is visited, and no other projector in this file is called
        /// from here.
        /// </summary>
        public override FSharpFunc<T, T> Invoke(ReportDataItem dataItem) {
            return ReportDataItemIdentity<T>.Instance;
        }
    }

    [Serializable]
    internal sealed class ReportDataItemIdentity<T> : FSharpFunc<T, T> {
        internal static readonly ReportDataItemIdentity<T> Instance = new ReportDataItemIdentity<T>();

        [DebuggerNonUserCode]
        internal ReportDataItemIdentity() {
        }

        public override T Invoke(T x) {
            return x;
        }
    }

    /// <summary>
    /// Projector for the ReportDataItems value as a whole.
    /// </summary>
    [Serializable]
    internal sealed class ReportDataItemsProjector<T> : FSharpFunc<ReportDataItems, FSharpFunc<T, T>> {
        internal static readonly ReportDataItemsProjector<T> Instance = new ReportDataItemsProjector<T>();

        [DebuggerNonUserCode]
        internal ReportDataItemsProjector() {
        }

        /// <summary>
        /// Returns the identity however many items the value holds, an empty one included.
        /// </summary>
        public override FSharpFunc<T, T> Invoke(ReportDataItems dataItems) {
            return ReportDataItemsIdentity<T>.Instance;
        }
    }

    [Serializable]
    internal sealed class ReportDataItemsIdentity<T> : FSharpFunc<T, T> {
        internal static readonly ReportDataItemsIdentity<T> Instance = new ReportDataItemsIdentity<T>();

        [DebuggerNonUserCode]
        internal ReportDataItemsIdentity() {
        }

        public override T Invoke(T x) {
            return x;
        }
    }

    /// <summary>
    /// Projector for one ReportDataItemElement, with the same no-op result as the others.
    /// </summary>
    [Serializable]
    internal sealed class ReportDataItemElementProjector<T> : FSharpFunc<ReportDataItemElement, FSharpFunc<T, T>> {
        internal static readonly ReportDataItemElementProjector<T> Instance = new ReportDataItemElementProjector<T>();

        [DebuggerNonUserCode]
        internal ReportDataItemElementProjector() {
        }

        /// <summary>
        /// The element is discarded, and only the shared identity for this element kind is
        /// returned.
        /// </summary>
        public override FSharpFunc<T, T> Invoke(ReportDataItemElement element) {
            return ReportDataItemElementIdentity<T>.Instance;
        }
    }

    [Serializable]
    internal sealed class ReportDataItemElementIdentity<T> : FSharpFunc<T, T> {
        internal static readonly ReportDataItemElementIdentity<T> Instance = new ReportDataItemElementIdentity<T>();

        [DebuggerNonUserCode]
        internal ReportDataItemElementIdentity() {
        }

        public override T Invoke(T x) {
            return x;
        }
    }

    /// <summary>
    /// Projector for a ReportColumn, which yields a no-op update like the rest.
    /// </summary>
    [Serializable]
    internal sealed class ReportColumnProjector<T> : FSharpFunc<ReportColumn, FSharpFunc<T, T>> {
        internal static readonly ReportColumnProjector<T> Instance = new ReportColumnProjector<T>();

        [DebuggerNonUserCode]
        internal ReportColumnProjector() {
        }

        public override FSharpFunc<T, T> Invoke(ReportColumn column) {
            return ReportColumnIdentity<T>.Instance;
        }
    }

    [Serializable]
    internal sealed class ReportColumnIdentity<T> : FSharpFunc<T, T> {
        internal static readonly ReportColumnIdentity<T> Instance = new ReportColumnIdentity<T>();

        [DebuggerNonUserCode]
        internal ReportColumnIdentity() {
        }

        /// <summary>
        /// Identity for report columns: the value passed in is the value returned.
        /// </summary>
        public override T Invoke(T x) {
            return x;
        }
    }

    /// <summary>
    /// Projector for a ReportElement.
    /// </summary>
    [Serializable]
    internal sealed class ReportElementProjector<T> : FSharpFunc<ReportElement, FSharpFunc<T, T>> {
        internal static readonly ReportElementProjector<T> Instance = new ReportElementProjector<T>();

        [DebuggerNonUserCode]
        internal ReportElementProjector() {
        }

        /// <summary>
        /// Does not look at the element at all, so every ReportElement gives the same identity
        /// object.
        /// </summary>
        public override FSharpFunc<T, T> Invoke(ReportElement element) {
            return ReportElementIdentity<T>.Instance;
        }
    }

    [Serializable]
    internal sealed class ReportElementIdentity<T> : FSharpFunc<T, T> {
        internal static readonly ReportElementIdentity<T> Instance = new ReportElementIdentity<T>();

        [DebuggerNonUserCode]
        internal ReportElementIdentity() {
        }

        public override T Invoke(T x) {
            return x;
        }
    }

    /// <summary>
    /// Projector for a Rendering value, the same type that fills the optional Rendering slot in the
    /// report body tuples below.
    /// </summary>
    [Serializable]
    internal sealed class RenderingProjector<T> : FSharpFunc<Rendering, FSharpFunc<T, T>> {
        internal static readonly RenderingProjector<T> Instance = new RenderingProjector<T>();

        [DebuggerNonUserCode]
        internal RenderingProjector() {
        }

        /// <summary>
        /// Returns RenderingIdentity&lt;T&gt;.Instance whatever the rendering holds.
        /// </summary>
        public override FSharpFunc<T, T> Invoke(Rendering rendering) {
            return RenderingIdentity<T>.Instance;
        }
    }

    [Serializable]
    internal sealed class RenderingIdentity<T> : FSharpFunc<T, T> {
        internal static readonly RenderingIdentity<T> Instance = new RenderingIdentity<T>();

        [DebuggerNonUserCode]
        internal RenderingIdentity() {
        }

        public override T Invoke(T x) {
            return x;
        }
    }

    /// <summary>
    /// Projector for a ReportLayout value.
    /// </summary>
    [Serializable]
    internal sealed class ReportLayoutProjector<T> : FSharpFunc<ReportLayout, FSharpFunc<T, T>> {
        internal static readonly ReportLayoutProjector<T> Instance = new ReportLayoutProjector<T>();

        [DebuggerNonUserCode]
        internal ReportLayoutProjector() {
        }

        /// <summary>
        /// The layout is ignored, so the result depends only on T.
        /// </summary>
        public override FSharpFunc<T, T> Invoke(ReportLayout layout) {
            return ReportLayoutIdentity<T>.Instance;
        }
    }

    [Serializable]
    internal sealed class ReportLayoutIdentity<T> : FSharpFunc<T, T> {
        internal static readonly ReportLayoutIdentity<T> Instance = new ReportLayoutIdentity<T>();

        [DebuggerNonUserCode]
        internal ReportLayoutIdentity() {
        }

        public override T Invoke(T x) {
            return x;
        }
    }

    /// <summary>
    /// Projector for a Labels value, the same type that fills the optional Labels slot in the
    /// report body tuples.
    /// </summary>
    [Serializable]
    internal sealed class LabelsProjector<T> : FSharpFunc<Labels, FSharpFunc<T, T>> {
        internal static readonly LabelsProjector<T> Instance = new LabelsProjector<T>();

        [DebuggerNonUserCode]
        internal LabelsProjector() {
        }

        public override FSharpFunc<T, T> Invoke(Labels labels) {
            return LabelsIdentity<T>.Instance;
        }
    }

    [Serializable]
    internal sealed class LabelsIdentity<T> : FSharpFunc<T, T> {
        internal static readonly LabelsIdentity<T> Instance = new LabelsIdentity<T>();

        [DebuggerNonUserCode]
        internal LabelsIdentity() {
        }

        public override T Invoke(T x) {
            return x;
        }
    }

    /// <summary>
    /// Projector for a single ReportLabel, as opposed to the Labels value above.
    /// </summary>
    [Serializable]
    internal sealed class ReportLabelProjector<T> : FSharpFunc<ReportLabel, FSharpFunc<T, T>> {
        internal static readonly ReportLabelProjector<T> Instance = new ReportLabelProjector<T>();

        [DebuggerNonUserCode]
        internal ReportLabelProjector() {
        }

        /// <summary>
        /// The label is not read, and the shared identity is handed back.
        /// </summary>
        public override FSharpFunc<T, T> Invoke(ReportLabel label) {
            return ReportLabelIdentity<T>.Instance;
        }
    }

    [Serializable]
    internal sealed class ReportLabelIdentity<T> : FSharpFunc<T, T> {
        internal static readonly ReportLabelIdentity<T> Instance = new ReportLabelIdentity<T>();

        [DebuggerNonUserCode]
        internal ReportLabelIdentity() {
        }

        public override T Invoke(T x) {
            return x;
        }
    }

    /// <summary>
    /// Projector for a whole report body: a tuple of a property, an optional DataSet, an optional
    /// page body (the same six-part tuple PageBodyProjector takes), an optional Rendering, optional
    /// Labels and the members tuple.
    /// </summary>
    [Serializable]
    internal sealed class DataSetPageProjector<T> : FSharpFunc<Tuple<Property, FSharpOption<DataSet>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpFunc<T, T>> {
        internal static readonly DataSetPageProjector<T> Instance = new DataSetPageProjector<T>();

        [DebuggerNonUserCode]
        internal DataSetPageProjector() {
        }

        /// <summary>
        /// The tuple nests a dataset and a page body, but neither DataSetProjector nor
        /// PageBodyProjector is called, and the whole tuple is skipped in one step.
        /// </summary>
        public override FSharpFunc<T, T> Invoke(Tuple<Property, FSharpOption<DataSet>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>> reportBody) {
            return DataSetPageIdentity<T>.Instance;
        }
    }

    [Serializable]
    internal sealed class DataSetPageIdentity<T> : FSharpFunc<T, T> {
        internal static readonly DataSetPageIdentity<T> Instance = new DataSetPageIdentity<T>();

        [DebuggerNonUserCode]
        internal DataSetPageIdentity() {
        }

        public override T Invoke(T x) {
            return x;
        }
    }

    /// <summary>
    /// Report extension counterpart. The dataset slot holds DataSetChanges and the page slot holds
    /// a page extension body, while the Rendering, Labels and members slots keep the report body's
    /// types.
    /// </summary>
    [Serializable]
    internal sealed class DataSetChangesPageExtensionProjector<T> : FSharpFunc<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpFunc<T, T>> {
        internal static readonly DataSetChangesPageExtensionProjector<T> Instance = new DataSetChangesPageExtensionProjector<T>();

        [DebuggerNonUserCode]
        internal DataSetChangesPageExtensionProjector() {
        }

        /// <summary>
        /// Returns the extension identity without opening any option, so Some and None inputs
        /// behave alike.
        /// </summary>
        public override FSharpFunc<T, T> Invoke(Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>> reportExtensionBody) {
            return DataSetChangesPageExtensionIdentity<T>.Instance;
        }
    }

    [Serializable]
    internal sealed class DataSetChangesPageExtensionIdentity<T> : FSharpFunc<T, T> {
        internal static readonly DataSetChangesPageExtensionIdentity<T> Instance = new DataSetChangesPageExtensionIdentity<T>();

        [DebuggerNonUserCode]
        internal DataSetChangesPageExtensionIdentity() {
        }

        /// <summary>
        /// Hands back x unchanged for every report extension body.
        /// </summary>
        public override T Invoke(T x) {
            return x;
        }
    }

    /// <summary>
    /// Projector for the QueryElements value of a query.
    /// </summary>
    [Serializable]
    internal sealed class QueryElementsProjector<T> : FSharpFunc<QueryElements, FSharpFunc<T, T>> {
        internal static readonly QueryElementsProjector<T> Instance = new QueryElementsProjector<T>();

        [DebuggerNonUserCode]
        internal QueryElementsProjector() {
        }

        public override FSharpFunc<T, T> Invoke(QueryElements elements) {
            return QueryElementsIdentity<T>.Instance;
        }
    }

    [Serializable]
    internal sealed class QueryElementsIdentity<T> : FSharpFunc<T, T> {
        internal static readonly QueryElementsIdentity<T> Instance = new QueryElementsIdentity<T>();

        [DebuggerNonUserCode]
        internal QueryElementsIdentity() {
        }

        public override T Invoke(T x) {
            return x;
        }
    }

    /// <summary>
    /// Projector for a single QueryElement.
    /// </summary>
    [Serializable]
    internal sealed class QueryElementProjector<T> : FSharpFunc<QueryElement, FSharpFunc<T, T>> {
        internal static readonly QueryElementProjector<T> Instance = new QueryElementProjector<T>();

        [DebuggerNonUserCode]
        internal QueryElementProjector() {
        }

        /// <summary>
        /// The element is ignored, and the per-T singleton is returned.
        /// </summary>
        public override FSharpFunc<T, T> Invoke(QueryElement element) {
            return QueryElementIdentity<T>.Instance;
        }
    }

    [Serializable]
    internal sealed class QueryElementIdentity<T> : FSharpFunc<T, T> {
        internal static readonly QueryElementIdentity<T> Instance = new QueryElementIdentity<T>();

        [DebuggerNonUserCode]
        internal QueryElementIdentity() {
        }

        public override T Invoke(T x) {
            return x;
        }
    }

    /// <summary>
    /// Projector for an XmlPortSchema, the type that fills the optional schema slot of the tuple
    /// taken by PageTupleToIdentity.
    /// </summary>
    [Serializable]
    internal sealed class XmlPortSchemaProjector<T> : FSharpFunc<XmlPortSchema, FSharpFunc<T, T>> {
        internal static readonly XmlPortSchemaProjector<T> Instance = new XmlPortSchemaProjector<T>();

        [DebuggerNonUserCode]
        internal XmlPortSchemaProjector() {
        }

        /// <summary>
        /// Returns XmlPortSchemaIdentity&lt;T&gt;.Instance whatever the schema holds.
        /// </summary>
        public override FSharpFunc<T, T> Invoke(XmlPortSchema schema) {
            return XmlPortSchemaIdentity<T>.Instance;
        }
    }

    [Serializable]
    internal sealed class XmlPortSchemaIdentity<T> : FSharpFunc<T, T> {
        internal static readonly XmlPortSchemaIdentity<T> Instance = new XmlPortSchemaIdentity<T>();

        [DebuggerNonUserCode]
        internal XmlPortSchemaIdentity() {
        }

        public override T Invoke(T x) {
            return x;
        }
    }

    /// <summary>
    /// Projector for one XmlPortNode.
    /// </summary>
    [Serializable]
    internal sealed class XmlPortNodeProjector<T> : FSharpFunc<XmlPortNode, FSharpFunc<T, T>> {
        internal static readonly XmlPortNodeProjector<T> Instance = new XmlPortNodeProjector<T>();

        [DebuggerNonUserCode]
        internal XmlPortNodeProjector() {
        }

        /// <summary>
        /// The node is not inspected, so a node's position among others has no effect on the
        /// result.
        /// </summary>
        public override FSharpFunc<T, T> Invoke(XmlPortNode node) {
            return XmlPortNodeIdentity<T>.Instance;
        }
    }

    [Serializable]
    internal sealed class XmlPortNodeIdentity<T> : FSharpFunc<T, T> {
        internal static readonly XmlPortNodeIdentity<T> Instance = new XmlPortNodeIdentity<T>();

        [DebuggerNonUserCode]
        internal XmlPortNodeIdentity() {
        }

        public override T Invoke(T x) {
            return x;
        }
    }

    /// <summary>
    /// Projector for a query body tuple: a property, the QueryElements, and the members tuple of
    /// variable, procedure and event declarations with positions.
    /// </summary>
    [Serializable]
    internal sealed class QueryPropertyProjector<T> : FSharpFunc<Tuple<Property, QueryElements, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpFunc<T, T>> {
        internal static readonly QueryPropertyProjector<T> Instance = new QueryPropertyProjector<T>();

        [DebuggerNonUserCode]
        internal QueryPropertyProjector() {
        }

        /// <summary>
        /// QueryElementsProjector is not consulted for the elements inside, and the tuple is
        /// ignored as a whole.
        /// </summary>
        public override FSharpFunc<T, T> Invoke(Tuple<Property, QueryElements, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>> queryBody) {
            return QueryPropertyIdentity<T>.Instance;
        }
    }

    [Serializable]
    internal sealed class QueryPropertyIdentity<T> : FSharpFunc<T, T> {
        internal static readonly QueryPropertyIdentity<T> Instance = new QueryPropertyIdentity<T>();

        [DebuggerNonUserCode]
        internal QueryPropertyIdentity() {
        }

        /// <summary>
        /// Returns x, ending the query body projection with the value unchanged.
        /// </summary>
        public override T Invoke(T x) {
            return x;
        }
    }

    [Serializable]
    internal sealed partial class PageTupleToIdentity<T> : FSharpFunc<Tuple<Property, FSharpOption<XmlPortSchema>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpFunc<T, T>> {
        /// <summary>
        /// Internal, empty constructor of PageTupleToIdentity&lt;T&gt;. The class takes an XmlPort
        /// body tuple (a property, an optional XmlPortSchema, an optional page body and the members
        /// tuple) and has the same FSharpFunc&lt;T, T&gt; result type as every projector above.
        /// </summary>
        [DebuggerNonUserCode]
        internal PageTupleToIdentity() {
        }
    }
}
