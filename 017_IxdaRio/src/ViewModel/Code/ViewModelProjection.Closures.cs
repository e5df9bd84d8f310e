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
            var declarationReference = DeclarationReference.NewPageViewDeclarationReference(identifier).Globalize(context.DefinedInObject);
            var result = new PageViewViewModel(context, declarationReference, identifier, enabledOpt == null || enabledOpt.Value, obsoleteState);
            var link = context.Globalize(__n767c444bd85cd8628eb2600d(node));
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
            var link = context.Globalize(__n767c444bd85cd8628eb2600d(node));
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
            var declarationReference = DeclarationReference.NewReportDataItemDeclarationReference(FSharpOption<string>.Some(identifier.Name), FSharpOption<ObjectReference>.Some(node.ObjectReference)).Globalize(context.DefinedInObject);
            var result = new ReportDataItemViewModel(context, declarationReference, identifier, node.ObjectReference, enabledOpt == null || enabledOpt.Value, obsoleteState);
            var link = context.Globalize(__n767c444bd85cd8628eb2600d(node));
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
