/*
 * Builds the view model of one object and of its table fields, field modifications, field groups
 * and field group modifications. ProjectObject creates a snapshot index for the module of the
 * context's node path and, in the extended view, applies extension control and action changes to
 * it. It then resolves the object's reference and adds extensions, customizations, properties and
 * each member kind in a fixed order, followed by extension members, object dependencies and
 * Snapshot. The field projectors share one pattern: they narrow the context to the node, globalize
 * and register a link, set Link, add properties and triggers using
 * context2.StopInheritVisualizeExtensionImport, and call Snapshot last.
 */
using System;
using System.Linq;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Workspace;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel;

/// <summary>The object view: an object's snapshot index projected member by member.</summary>
public static partial class ViewModelProjection
{
    /// <summary>
    /// Every member list below is read from the snapshot, so it must be built, and any extension
    /// changes applied to it, before anything else.
    /// </summary>
    internal static ObjectViewModel ProjectObject(ProjectionContextViewModel context, AlObject no)
    {
        var moduleId = context.NodePath.ModuleId;
        var snapshot = context.CreateSnapshotIndex(moduleId, no);
        // In the extended view the extensions' control and action changes are applied to the page.
        if (context.MergeExtensionDeclarations)
            ObjectSnapshotIndexing.ApplyExtensionChanges(snapshot, context.ExtensionMetadata.Select(m => m.IndexNode));
        // The reference is looked up or created in the context's index by the module id and the
        // snapshot's NameRef.
        var reference = context.Index.FindOrCreateObjectReference(new QualifiableObjectReference(FSharpValueOption<Guid>.NewValueSome(moduleId), snapshot.NameRef));
        var result = new ObjectViewModel(context, reference);
        // Extension and customization references become view models through ObjectReferenceOf,
        // which qualifies each one with its own module rather than the shown object's module.
        foreach (var objectRef in context.ExtensionObjectRefs) result.AddObjectExtension(new ExtensionViewModel(context, ObjectReferenceOf(context, objectRef)));
        foreach (var objectRef in context.CustomizationObjectRefs) result.AddObjectCustomization(new CustomizationViewModel(context, ObjectReferenceOf(context, objectRef)));
        // Object properties use the context as given, unlike the field projectors below, which use
        // a derived context.
        foreach (var property in Projection.CreateProperties(context, snapshot.Properties))
            result.AddProperty(property);
        foreach (var node in snapshot.Triggers) result.AddTrigger(ProjectObjectTrigger(context, node));
        foreach (var node in snapshot.Fields) result.AddField(ProjectField(context, node));
        foreach (var node in snapshot.FieldModifications) result.AddFieldModification(ProjectFieldModification(context, node));
        foreach (var node in snapshot.Keys) result.AddKey(ProjectKey(context, node));
        foreach (var node in snapshot.FieldGroups) result.AddFieldGroup(ProjectFieldGroup(context, node));
        foreach (var node in snapshot.FieldGroupModifications) result.AddFieldGroupModification(ProjectFieldGroupModification(context, node));
        foreach (var node in snapshot.EnumValues) result.AddEnumValue(ProjectEnumValue(context, node));
        foreach (var node in snapshot.PageControlAreas) result.AddPageControlArea(ProjectPageControlArea(context, node));
        foreach (var node in snapshot.PageActionAreas) result.AddPageActionArea(ProjectPageActionArea(context, node));
        foreach (var node in snapshot.ControlChanges) result.AddControlChange(ProjectControlChange(context, node));
        foreach (var node in snapshot.ActionChanges) result.AddActionChange(ProjectActionChange(context, node));
        foreach (var node in snapshot.PageViews) result.AddPageView(ProjectPageView(context, node));
        foreach (var node in snapshot.PageViewChanges) result.AddPageViewChange(ProjectViewChange(context, node));
        foreach (var node in snapshot.ReportDataItems) result.AddDataSetItem(ProjectReportDataItem(context, node));
        foreach (var node in snapshot.ReportLayouts) result.AddReportLayout(ProjectReportLayout(context, node));
        foreach (var node in snapshot.ReportLabels) result.AddReportLabel(ProjectReportLabel(context, node));
        foreach (var node in snapshot.ReportChanges) result.AddReportChange(ProjectReportChange(context, node));
        foreach (var node in snapshot.QueryDataItems) result.AddQueryDataItem(ProjectQueryDataItem(context, node));
        foreach (var node in snapshot.XmlPortNodes) result.AddXmlPortNode(ProjectXmlPortNode(context, node));
        // RequestPage is an F# option; null is None, and in that case no request page is set.
        if (snapshot.RequestPage != null) result.SetRequestPage(ProjectRequestPage(context, snapshot.RequestPage.Value));
        // Each variable goes into exactly one of the two lists, chosen by whether its type
        // definition is a text constant.
        foreach (var node in snapshot.Variables)
        {
            // Text constants show their per-language texts; other variables their type.
            if (node.TypeNode.TypeDefinition.IsTypeTextConst)
                result.AddTextConst(ProjectTextConst(context, node));
            else
                result.AddVariable(ProjectVariable(context, node));
        }
        foreach (var node in snapshot.Procedures) result.AddProcedure(ProjectProcedure(context, node));
        foreach (var node in snapshot.Events) result.AddEvent(ProjectEvent(context, node));
        // Extension members and then dependencies are added only once all of the object's own
        // members exist, and Snapshot runs last.
        AddExtensionMembers(context, result, null);
        result.AddObjectDependencies();
        result.Snapshot();
        return result;
    }

    /// <summary>
    /// Converts an index-qualified reference into a qualifiable one with its module set, then finds
    /// or creates it in the index.
    /// </summary>
    static ObjectReferenceViewModel ObjectReferenceOf(ProjectionContextViewModel context, QualifiedObjectReference objectRef) =>
        context.Index.FindOrCreateObjectReference(new QualifiableObjectReference(FSharpValueOption<Guid>.NewValueSome(objectRef.Module), objectRef.Object));

    /// <summary>True when the node's FieldClass property is FlowField.</summary>
    static bool IsFlowField(IMetaContainerIndexNode<NodePath> node) =>
        node.Properties.Any(p => string.Equals(p.Identifier.Name, "FieldClass", StringComparison.OrdinalIgnoreCase)
            && p.Node is Property.EnumLiteralProperty e && string.Equals(e.Item.Item2, "FlowField", StringComparison.OrdinalIgnoreCase));

    /// <summary>
    /// A table field with its type, properties (earlier declarations of a property overwritten by
    /// later ones), table relations and triggers.
    /// </summary>
    internal static FieldViewModel ProjectField(ProjectionContextViewModel context, FieldIndexNode<NodePath> node)
    {
        // The context is narrowed to the field node; the field's global link owns the field's type
        // view model and is also the link the field registers under.
        var context2 = context.TryWithNodePath(((IIndexNode<NodePath>)node).Context);
        var link = context2.Globalize(Link.NewFieldLink(node.Identifier));
        // The same node is read as a meta container, both for its properties and for the
        // flow-field test.
        var meta = (IMetaContainerIndexNode<NodePath>)node;
        // The flow-field flag comes from IsFlowField: a FieldClass property whose enum literal is
        // FlowField, both compared case-insensitively, gives true, while FieldClass = Normal or no
        // FieldClass gives false.
        var result = new FieldViewModel(context2, node.Identifier, node.Number, TypeOf(context2, node.TypeNode, link), node.Enabled, Vallavan.Index.IndexExtensions.ObsoleteStateOrDefault(node), IsFlowField(meta));
        context2.fgd.RegisterLink(link, result);
        result.Link = new DeclarationLinkViewModel(context2, link);
        // Properties, table relations and triggers all use this derived context, while the field
        // itself and its type use context2.
        var context3 = context2.StopInheritVisualizeExtensionImport;
        foreach (var property in Projection.CreateProperties(context3, meta.Properties))
            result.AddProperty(property);
        // Every table relation of every property is added, each passed to Thunk with
        // SyntaxView.Active and true, so a field with two properties that carry relations lists
        // the relations of both, in property order.
        foreach (var property in meta.Properties)
            foreach (var relation in property.TableRelations)
                result.AddTableRelation(Thunk(relation, SyntaxView.Active, true, context3));
        // Field triggers are projected with ProjectTrigger, not with the object-trigger
        // projection.
        foreach (var trigger in ((IContainerIndexNode<NodePath>)node).Triggers)
            result.AddTrigger(ProjectTrigger(context3, trigger));
        result.Snapshot();
        return result;
    }

    /// <summary>A field modification of a table extension: its properties and triggers.</summary>
    internal static FieldModificationViewModel ProjectFieldModification(ProjectionContextViewModel context, FieldModificationIndexNode<NodePath> node)
    {
        var context2 = context.TryWithNodePath(((IIndexNode<NodePath>)node).Context);
        // A field modification carries no type or number, so its view model takes only the
        // identifier, and the link is registered after construction.
        var result = new FieldModificationViewModel(context2, node.Identifier);
        var link = context2.Globalize(Link.NewFieldModificationLink(node.Identifier));
        context2.fgd.RegisterLink(link, result);
        result.Link = new DeclarationLinkViewModel(context2, link);
        var context3 = context2.StopInheritVisualizeExtensionImport;
        foreach (var property in Projection.CreateProperties(context3, ((IMetaContainerIndexNode<NodePath>)node).Properties))
            result.AddProperty(property);
        foreach (var trigger in ((IContainerIndexNode<NodePath>)node).Triggers)
            result.AddTrigger(ProjectTrigger(context3, trigger));
        result.Snapshot();
        return result;
    }

    /// <summary>
    /// Unlike fields, field groups project each property directly with ProjectProperty in
    /// SyntaxView.Active instead of through Projection.CreateProperties, and they carry no
    /// triggers.
    /// </summary>
    internal static FieldGroupViewModel ProjectFieldGroup(ProjectionContextViewModel context, FieldGroupIndexNode<NodePath> node)
    {
        var context2 = context.TryWithNodePath(((IIndexNode<NodePath>)node).Context);
        var result = new FieldGroupViewModel(context2, node.Identifier, node);
        var link = context2.Globalize(Link.NewFieldGroupLink(node.Identifier));
        context2.fgd.RegisterLink(link, result);
        result.Link = new DeclarationLinkViewModel(context2, link);
        foreach (var property in ((IMetaContainerIndexNode<NodePath>)node).Properties)
            result.AddProperty(ProjectProperty(context2.StopInheritVisualizeExtensionImport, property, SyntaxView.Active));
        result.Snapshot();
        return result;
    }

    internal static FieldGroupModificationViewModel ProjectFieldGroupModification(ProjectionContextViewModel context, FieldGroupModificationIndexNode<NodePath> node)
    {
        var context2 = context.TryWithNodePath(((IIndexNode<NodePath>)node).Context);
        // FieldsToAdd is handed to the view model at construction; properties are added afterwards
        // with the derived context.
        var result = new FieldGroupModificationViewModel(context2, node.Identifier, node.FieldsToAdd);
        var link = context2.Globalize(Link.NewFieldGroupModificationLink(node.Identifier));
        context2.fgd.RegisterLink(link, result);
        result.Link = new DeclarationLinkViewModel(context2, link);
        foreach (var property in ((IMetaContainerIndexNode<NodePath>)node).Properties)
            result.AddProperty(ProjectProperty(context2.StopInheritVisualizeExtensionImport, property, SyntaxView.Active));
        result.Snapshot();
        return result;
    }
}
