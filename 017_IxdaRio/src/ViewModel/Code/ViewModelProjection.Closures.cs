using System.Windows;
using System.Windows.Controls;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel;

public static partial class ViewModelProjection
{
    internal sealed partial class IntegerValueCell
    {
        public override UIElement Invoke(ProjectionContextViewModel context) => new TextBlock { Text = value.ToString() };
    }

    internal sealed partial class BooleanValueCell
    {
        public override UIElement Invoke(ProjectionContextViewModel context) => new TextBlock { Text = value ? "true" : "false" };
    }

    /// <summary>Projects a page view: its declaration, link and properties.</summary>
    internal sealed partial class ProjectPageViewClosure
    {
        public override PageViewViewModel Invoke(Unit unitVar0)
        {
            var identifier = ((AbstractDeclarationIndexNode<NodePath>)node).Identifier;
            var obsoleteState = IndexExtensions.__naa968d9bff2cba51bbf7f49c((IMetaContainerIndexNode<NodePath>)node);
            var enabledOpt = IndexExtensions.__nd38ed1b4286e31f4db85854a((IMetaContainerIndexNode<NodePath>)node, "Enabled");
            var declarationReference = DeclarationReference.NewPageViewDeclarationReference(identifier).Globalize(context.DefinedInObject.Module, context.DefinedInObject.Object);
            var result = new PageViewViewModel(context, declarationReference, identifier, enabledOpt == null || enabledOpt.Value, obsoleteState);
            var link = context.Globalize(NodeLink(node));
            context.Host.RegisterLink(link, result);
            result.Link = new DeclarationLinkViewModel(context, link);
            var context2 = context.StopInheritVisualizeExtensionImport;
            foreach (var property in ((AbstractMetaContainerIndexNode<NodePath>)node).Properties)
            {
                result.AddProperty(ProjectProperty(context2, property, SyntaxView.Active));
            }
            result.Snapshot();
            return result;
        }
    }

    /// <summary>Projects a report layout: its link and properties.</summary>
    internal sealed partial class ProjectReportLayoutClosure
    {
        public override ReportLayoutViewModel Invoke(Unit unitVar0)
        {
            var result = new ReportLayoutViewModel(context, node.Identifier);
            var link = context.Globalize(NodeLink(node));
            context.Host.RegisterLink(link, result);
            result.Link = new DeclarationLinkViewModel(context, link);
            var context2 = context.StopInheritVisualizeExtensionImport;
            foreach (var property in node.Properties)
            {
                result.AddProperty(ProjectProperty(context2, property, SyntaxView.Active));
            }
            result.Snapshot();
            return result;
        }
    }

    /// <summary>Projects a report data item with its properties, triggers, columns and nested data items.</summary>
    internal sealed partial class ProjectReportDataItemClosure
    {
        public override ReportDataItemViewModel Invoke(Unit unitVar0)
        {
            var identifier = ((AbstractDeclarationIndexNode<NodePath>)node).Identifier;
            var obsoleteState = IndexExtensions.__naa968d9bff2cba51bbf7f49c((IMetaContainerIndexNode<NodePath>)node);
            var enabledOpt = IndexExtensions.__nd38ed1b4286e31f4db85854a((IMetaContainerIndexNode<NodePath>)node, "Enabled");
            var declarationReference = DeclarationReference.NewReportDataItemDeclarationReference(FSharpOption<string>.Some(identifier.Name), FSharpOption<ObjectReference>.Some(node.ObjectReference)).Globalize(context.DefinedInObject.Module, context.DefinedInObject.Object);
            var result = new ReportDataItemViewModel(context, declarationReference, identifier, node.ObjectReference, enabledOpt == null || enabledOpt.Value, obsoleteState);
            var link = context.Globalize(NodeLink(node));
            context.Host.RegisterLink(link, result);
            result.Link = new DeclarationLinkViewModel(context, link);
            var context2 = context.StopInheritVisualizeExtensionImport;
            foreach (var property in ((AbstractMetaContainerIndexNode<NodePath>)node).Properties)
            {
                result.AddProperty(ProjectProperty(context2, property, SyntaxView.Active));
            }
            foreach (var trigger in ((IContainerIndexNode<NodePath>)node).Triggers)
            {
                result.AddTrigger(ProjectTrigger(context2, trigger));
            }
            foreach (var column in node.Columns)
            {
                result.AddColumn(ProjectReportColumn(context2, column));
            }
            foreach (var dataItem in node.DataItems)
            {
                result.AddDataItem(ProjectReportDataItem(context2, dataItem));
            }
            result.Snapshot();
            return result;
        }
    }
}

public static partial class ViewModelProjection
{
    /// <summary>
    /// Projects a page action of any kind: its declaration, link, properties, nested actions
    /// (areas, groups and actions hold them) and applied moves.
    /// </summary>
    internal sealed partial class ProjectPageActionClosure
    {
        public override BasePageActionViewModel Invoke(Unit unitVar0)
        {
            var item = (AbstractPageActionContainerIndexNode<NodePath>)node.TryCastAs<AbstractPageActionIndexNode<NodePath>>().Value;
            var context2 = context.TryWithNodePath(((IIndexNode<NodePath>)item).Context);
            var identifier = ((IDeclarationIndexNode<NodePath>)item).Identifier;
            var obsoleteState = IndexExtensions.__naa968d9bff2cba51bbf7f49c((IMetaContainerIndexNode<NodePath>)item);
            var enabledOpt = IndexExtensions.__nd38ed1b4286e31f4db85854a((IMetaContainerIndexNode<NodePath>)item, "Enabled");
            bool enabled = enabledOpt == null || enabledOpt.Value;
            var declarationReference = DeclarationReference.NewPageActionDeclarationReference(new PageActionNode(identifier, null)).Globalize(context2.DefinedInObject.Module, context2.DefinedInObject.Object);
            BasePageActionViewModel result;
            Link link;
            FSharpFunc<BasePageActionViewModel, Unit> addAction = null;
            FSharpFunc<PropertyViewModel, Unit> addProperty;
            switch (node)
            {
                case PageActionIndexNode<NodePath>.Area:
                    var area = new PageActionAreaViewModel(context2, declarationReference, identifier, enabled, obsoleteState);
                    link = Link.NewPageActionAreaLink(identifier);
                    addAction = FuncConvert.FromAction<BasePageActionViewModel>(area.AddAction);
                    addProperty = FuncConvert.FromAction<PropertyViewModel>(area.AddProperty);
                    result = area;
                    break;
                case PageActionIndexNode<NodePath>.Group:
                    var group = new PageActionGroupViewModel(context2, declarationReference, identifier, enabled, obsoleteState);
                    link = Link.NewPageActionLink(identifier, FSharpValueOption<Identifier>.ValueNone);
                    addAction = FuncConvert.FromAction<BasePageActionViewModel>(group.AddAction);
                    addProperty = FuncConvert.FromAction<PropertyViewModel>(group.AddProperty);
                    result = group;
                    break;
                case PageActionIndexNode<NodePath>.Separator:
                    var separator = new PageActionSeparatorViewModel(context2, declarationReference, identifier, enabled, obsoleteState);
                    link = Link.NewPageActionLink(identifier, FSharpValueOption<Identifier>.ValueNone);
                    addProperty = FuncConvert.FromAction<PropertyViewModel>(separator.AddProperty);
                    result = separator;
                    break;
                case PageActionIndexNode<NodePath>.ActionRef actionRef:
                    var reference = new PageActionRefViewModel(context2, declarationReference, identifier, actionRef.Item.ReferenceIdentifier, enabled, obsoleteState);
                    link = Link.NewPageActionLink(identifier, FSharpValueOption<Identifier>.ValueNone);
                    addProperty = FuncConvert.FromAction<PropertyViewModel>(reference.AddProperty);
                    result = reference;
                    break;
                default:
                    // Real, custom, system and file upload actions share one view model.
                    var action = new PageActionViewModel(context2, declarationReference, identifier, enabled, obsoleteState);
                    link = Link.NewPageActionLink(identifier, FSharpValueOption<Identifier>.ValueNone);
                    addAction = FuncConvert.FromAction<BasePageActionViewModel>(action.AddAction);
                    addProperty = FuncConvert.FromAction<PropertyViewModel>(action.AddProperty);
                    foreach (var trigger in ((IContainerIndexNode<NodePath>)item).Triggers)
                    {
                        action.AddTrigger(ProjectTrigger(context2, trigger));
                    }
                    result = action;
                    break;
            }
            var globalLink = context2.Globalize(link);
            context2.Session.RegisterLink(globalLink, result);
            result.Link = new DeclarationLinkViewModel(context2, globalLink);
            foreach (var property in ((IMetaContainerIndexNode<NodePath>)item).Properties)
            {
                addProperty.Invoke(ProjectProperty(context2, property, SyntaxView.Active));
            }
            if (addAction != null)
            {
                foreach (var child in item.Actions)
                {
                    addAction.Invoke(ProjectPageAction(context2, child));
                }
            }
            ApplyPageActionChanges(result, context2, node);
            switch (result)
            {
                case PageActionAreaViewModel a: a.Snapshot(); break;
                case PageActionGroupViewModel g: g.Snapshot(); break;
                case PageActionSeparatorViewModel s: s.Snapshot(); break;
                case PageActionRefViewModel r: r.Snapshot(); break;
                case PageActionViewModel v: v.Snapshot(); break;
            }
            return result;
        }
    }
}
