/*
 * Builds a TableRelationViewModel from a table-relation index node. It registers the view model in
 * the context's global link registry under the node's index link and, when a field is present,
 * under its field link too. It then converts the conditions and filters through ThunkCondition and
 * calls Snapshot once both lists are added.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Vallavan.Index;
using static IxdaRio.ViewModel.CodeViewModels;
using Vallavan.Semantics;
using Vallavan.Syntax;

namespace IxdaRio.ViewModel;

public static partial class ViewModelProjection
{
    private static TableRelationViewModel Thunk(
        TableRelationIndexNode<SemanticAnalysis.NodePath> node,
        SyntaxView syntaxView,
        bool isValid,
        ProjectionContextViewModel context
    )
    {
        var viewModel = new TableRelationViewModel(context, node.Table, node.Field, isValid);
        var link = context.Globalize(GetIndex(node));
        context.GlobalLinkRegistry.RegisterLink(link, viewModel);
        // With a field, lookups by either the index link or the field link reach this one view
        // model.
        if (node.Field != null)
        {
            context.GlobalLinkRegistry.RegisterLink(context.Globalize(GetField(node)), viewModel);
        }
        viewModel.Link = new DeclarationLinkViewModel(context, link);
        var newContext = context.StopInheritVisualizeExtensionImport;
        // The walk stops at the node whose tail is null, so that last node's head is not added;
        // filters below follow the same rule.
        for (var conds = node.Conditions; conds.TailOrNull != null; conds = conds.TailOrNull)
        {
            var head = conds.HeadOrDefault;
            viewModel.AddCondition(ThunkCondition(newContext, head, syntaxView));
        }
        for (var filters = node.Filters; filters.TailOrNull != null; filters = filters.TailOrNull)
        {
            var head = filters.HeadOrDefault;
            viewModel.AddFilter(ThunkCondition(newContext, head, syntaxView));
        }
        viewModel.Snapshot();

        return viewModel;
    }
}
