using System.Linq;
using Vallavan.Semantics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel;

/// <summary>Page control, action and view changes of page extensions and customizations, and action areas.</summary>
public static partial class ViewModelProjection
{
    static void LinkChange(ProjectionContextViewModel context, Link local, DeclarationLinkableViewModel result)
    {
        var link = context.Globalize(local);
        context.fgd.RegisterLink(link, result);
        result.Link = new DeclarationLinkViewModel(context, link);
    }

    public static ControlChangeViewModel ProjectControlChangeAdd(ProjectionContextViewModel context, AddControlChangeIndexNode<NodePath> node)
    {
        var context2 = context.TryWithNodePath(((IIndexNode<NodePath>)node).Context);
        var controls = ListModule.OfSeq(node.Controls.Select(control => ProjectPageControl(context2, control)));
        var result = new AddControlChangeViewModel(context2, node.Identifier, node.Positioning, controls);
        LinkChange(context2, Link.NewPageControlChangeLink(node.Identifier), result);
        result.Snapshot();
        return result;
    }

    public static ControlChangeViewModel ProjectControlChangeMove(ProjectionContextViewModel context, MoveControlChangeIndexNode<NodePath> node)
    {
        var context2 = context.TryWithNodePath(((IIndexNode<NodePath>)node).Context);
        var result = new MoveControlChangeViewModel(context2, node.Identifier, node.Positioning, node.Identifiers);
        LinkChange(context2, Link.NewPageControlChangeLink(node.Identifier), result);
        result.Snapshot();
        return result;
    }

    public static ControlChangeViewModel ProjectControlChangeModify(ProjectionContextViewModel context, ModifyControlChangeIndexNode<NodePath> node)
    {
        var context2 = context.TryWithNodePath(((IIndexNode<NodePath>)node).Context);
        var result = new ModifyControlChangeViewModel(context2, node.Identifier);
        LinkChange(context2, Link.NewPageControlChangeLink(node.Identifier), result);
        foreach (var property in ((IMetaContainerIndexNode<NodePath>)node).Properties)
            result.AddProperty(ProjectProperty(context2, property, SyntaxView.Active));
        foreach (var trigger in ((IContainerIndexNode<NodePath>)node).Triggers)
            result.AddTrigger(ProjectTrigger(context2, trigger));
        result.Snapshot();
        return result;
    }

    public static ActionChangeViewModel ProjectActionChange(ProjectionContextViewModel context, PageActionChangeIndexNode<NodePath> node) =>
        context.GetOrAddProjectionCache<ActionChangeViewModel>(node, new ProjectPageActionChangeClosure(context, node));

    /// <summary>Defers projecting one page action change until invoked, by its Add, Move or Modify case.</summary>
    internal sealed class ProjectPageActionChangeClosure : FSharpFunc<Unit, ActionChangeViewModel>
    {
        internal readonly ProjectionContextViewModel context;
        internal readonly PageActionChangeIndexNode<NodePath> node;

        internal ProjectPageActionChangeClosure(ProjectionContextViewModel context, PageActionChangeIndexNode<NodePath> node)
        {
            this.context = context;
            this.node = node;
        }

        public override ActionChangeViewModel Invoke(Unit unitVar0)
        {
            switch (node)
            {
                case PageActionChangeIndexNode<NodePath>.Add add:
                {
                    var item = add.Item;
                    var context2 = context.TryWithNodePath(((IIndexNode<NodePath>)item).Context);
                    var actions = ListModule.OfSeq(item.Actions.Select(action => ProjectPageAction(context2, action)));
                    var result = new AddActionChangeViewModel(context2, item.Identifier, item.Positioning, actions);
                    LinkChange(context2, Link.NewPageActionChangeLink(item.Identifier), result);
                    result.Snapshot();
                    return result;
                }
                case PageActionChangeIndexNode<NodePath>.Move move:
                {
                    var item = move.Item;
                    var context2 = context.TryWithNodePath(((IIndexNode<NodePath>)item).Context);
                    var result = new MoveActionChangeViewModel(context2, item.Identifier, item.Positioning, item.Identifiers);
                    LinkChange(context2, Link.NewPageActionChangeLink(item.Identifier), result);
                    result.Snapshot();
                    return result;
                }
                default:
                {
                    var item = ((PageActionChangeIndexNode<NodePath>.Modify)node).Item;
                    var context2 = context.TryWithNodePath(((IIndexNode<NodePath>)item).Context);
                    var result = new ModifyActionChangeViewModel(context2, item.Identifier);
                    LinkChange(context2, Link.NewPageActionChangeLink(item.Identifier), result);
                    foreach (var property in ((IMetaContainerIndexNode<NodePath>)item).Properties)
                        result.AddProperty(ProjectProperty(context2, property, SyntaxView.Active));
                    foreach (var trigger in ((IContainerIndexNode<NodePath>)item).Triggers)
                        result.AddTrigger(ProjectTrigger(context2, trigger));
                    result.Snapshot();
                    return result;
                }
            }
        }
    }

    public static ViewChangeViewModel ProjectViewChangeAdd(ProjectionContextViewModel context, AddViewChangeIndexNode<NodePath> node)
    {
        var context2 = context.TryWithNodePath(((IIndexNode<NodePath>)node).Context);
        var views = ListModule.OfSeq(node.Views.Select(view => ProjectPageView(context2, view)));
        var result = new AddViewChangeViewModel(context2, node.Identifier, node.Positioning, views);
        LinkChange(context2, Link.NewPageViewChangeLink(node.Identifier == null ? node.KeywordId : node.Identifier.Value), result);
        result.Snapshot();
        return result;
    }

    public static ViewChangeViewModel ProjectViewChangeMove(ProjectionContextViewModel context, MoveViewChangeIndexNode<NodePath> node) =>
        ProjectMoveViewChange(context, node);

    public static ViewChangeViewModel ProjectViewChangeModify(ProjectionContextViewModel context, ModifyViewChangeIndexNode<NodePath> node)
    {
        var context2 = context.TryWithNodePath(((IIndexNode<NodePath>)node).Context);
        var result = new ModifyViewChangeViewModel(context2, node.Identifier);
        LinkChange(context2, Link.NewPageViewChangeLink(node.Identifier), result);
        foreach (var property in ((IMetaContainerIndexNode<NodePath>)node).Properties)
            result.AddProperty(ProjectProperty(context2, property, SyntaxView.Active));
        result.Snapshot();
        return result;
    }

    /// <summary>An action area is projected as the Area case of a page action (shared cache and closure).</summary>
    public static PageActionAreaViewModel ProjectPageActionArea(ProjectionContextViewModel context, PageActionAreaIndexNode<NodePath> node) =>
        (PageActionAreaViewModel)ProjectPageAction(context, PageActionIndexNode<NodePath>.NewArea(node));
}

/// <summary>Page controls of pages and request pages, by control kind.</summary>
public static partial class ViewModelProjection
{
    internal sealed class PageControlProjection : FSharpFunc<Unit, PageControlViewModel>
    {
        internal readonly ProjectionContextViewModel context;
        internal readonly PageControlIndexNode<NodePath> node;

        internal PageControlProjection(ProjectionContextViewModel context, PageControlIndexNode<NodePath> node)
        {
            this.context = context;
            this.node = node;
        }

        public override PageControlViewModel Invoke(Unit unitVar0)
        {
            if (node is PageControlIndexNode<NodePath>.Area area)
                return ProjectPageControlArea(context, area.Item);
            var item = node.TryCastAs<AbstractPageControlIndexNode<NodePath>>().Value;
            var context2 = context.TryWithNodePath(((IIndexNode<NodePath>)item).Context);
            var identifier = ((IDeclarationIndexNode<NodePath>)item).Identifier;
            var meta = (IMetaContainerIndexNode<NodePath>)item;
            var obsoleteState = Vallavan.Index.IndexExtensions.ObsoleteStateOrDefault(meta);
            var enabledOpt = Vallavan.Index.IndexExtensions.TryFindBooleanProperty(meta, "Enabled");
            bool enabled = enabledOpt == null || enabledOpt.Value;
            var declRef = DeclarationReference.NewPageControlDeclarationReference(new PageControlNode(identifier, null)).Globalize(context2.DefinedInObject.Module, context2.DefinedInObject.Object);
            var properties = meta.Properties.Select(property => ProjectProperty(context2, property, SyntaxView.Active));
            var triggers = ((IContainerIndexNode<NodePath>)item).Triggers.Select(trigger => ProjectTrigger(context2, trigger));
            PageControlViewModel result;
            switch (node)
            {
                case PageControlIndexNode<NodePath>.Label:
                {
                    var label = new LabelControlViewModel(context2, declRef, identifier, enabled, obsoleteState);
                    foreach (var p in properties) label.AddProperty(p);
                    result = label;
                    break;
                }
                case PageControlIndexNode<NodePath>.Field:
                {
                    var field = new FieldControlViewModel(context2, declRef, identifier, enabled, obsoleteState);
                    foreach (var p in properties) field.AddProperty(p);
                    foreach (var property in meta.Properties)
                        foreach (var relation in property.TableRelations)
                            field.AddTableRelation(Thunk(relation, SyntaxView.Active, true, context2));
                    foreach (var t in triggers) field.AddTrigger(t);
                    result = field;
                    break;
                }
                case PageControlIndexNode<NodePath>.ChartPart chart:
                {
                    var part = new ChartPartControlViewModel(context2, declRef, identifier, chart.Item.ChartPartType, enabled, obsoleteState);
                    foreach (var p in properties) part.AddProperty(p);
                    result = part;
                    break;
                }
                case PageControlIndexNode<NodePath>.SystemPart system:
                {
                    var part = new SystemPartControlViewModel(context2, declRef, identifier, system.Item.SystemPartType, enabled, obsoleteState);
                    foreach (var p in properties) part.AddProperty(p);
                    result = part;
                    break;
                }
                case PageControlIndexNode<NodePath>.PagePart:
                {
                    var partRef = context2.Index.FindOrCreateObjectReference(item.TryGetContentObject.Value);
                    var part = new PagePartViewModel(context2, declRef, identifier, partRef, enabled, obsoleteState);
                    foreach (var p in properties) part.AddProperty(p);
                    result = part;
                    break;
                }
                case PageControlIndexNode<NodePath>.UserControl:
                {
                    var controlRef = item.TryGetContentObject.Value;
                    var control = new PageUserControlViewModel(context2, declRef, identifier, ObjectReferenceExtensions.ToSource(controlRef), context2.Index.FindOrCreateObjectReference(controlRef));
                    foreach (var p in properties) control.AddProperty(p);
                    foreach (var t in triggers) control.AddTrigger(t);
                    result = control;
                    break;
                }
                default:
                {
                    var groupNode = ((PageControlIndexNode<NodePath>.Group)node).Item;
                    var group = new PageGroupControlViewModel(context2, groupNode.Kind, declRef, identifier, enabled, obsoleteState);
                    foreach (var p in properties) group.AddProperty(p);
                    foreach (var child in ((IPageControlContainer<NodePath>)groupNode).Items)
                        group.AddControl(ProjectPageControl(context2, child));
                    foreach (var action in groupNode.Actions)
                        group.AddAction(ProjectPageAction(context2, action));
                    result = group;
                    break;
                }
            }
            var link = context2.Globalize(Link.NewPageControlLink(identifier, FSharpValueOption<Identifier>.ValueNone));
            context2.fgd.RegisterLink(link, result);
            result.Link = new DeclarationLinkViewModel(context2, link);
            ApplyPageControlChanges(result, context2, node);
            switch (result)
            {
                case LabelControlViewModel v: v.Snapshot(); break;
                case FieldControlViewModel v: v.Snapshot(); break;
                case ChartPartControlViewModel v: v.Snapshot(); break;
                case SystemPartControlViewModel v: v.Snapshot(); break;
                case PagePartViewModel v: v.Snapshot(); break;
                case PageUserControlViewModel v: v.Snapshot(); break;
                case PageGroupControlViewModel v: v.Snapshot(); break;
            }
            return result;
        }
    }
}
