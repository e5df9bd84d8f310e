/*
 * Projects relation conditions and expression-valued properties into view models. A condition's
 * context is moved to its node path, and only in the active syntax view does it get a globalized
 * condition link, which is registered with the context and attached to the view model. An
 * expression property is split into code lines: the first becomes the property's value cell and
 * each further line becomes a child row. GetIndex and GetField build the relation's links with and
 * without a field.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System.Windows;
using Vallavan.Index;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel;

/// <summary>Table relations with their conditions and filters, and expression-valued properties.</summary>
public static partial class ViewModelProjection
{
    /// <summary>The link of a table relation's related table.</summary>
    static Link GetIndex(TableRelationIndexNode<NodePath> node) =>
        Link.NewTableRelationLink(node.Table, FSharpValueOption<Identifier>.ValueNone);

    /// <summary>The link of a table relation's related field (the relation names one).</summary>
    static Link GetField(TableRelationIndexNode<NodePath> node) =>
        Link.NewTableRelationLink(node.Table, FSharpValueOption<Identifier>.NewValueSome(node.Field.Value));

    /// <summary>
    /// Builds the view model for one condition, made of a field and a value, and snapshots it after
    /// the optional link is set.
    /// </summary>
    static ConditionViewModel ThunkCondition(ProjectionContextViewModel context, ConditionIndexNode<NodePath> node, SyntaxView syntaxView)
    {
        var context2 = context.TryWithNodePath(((IIndexNode<NodePath>)node).Context);
        var result = new ConditionViewModel(context2, node.Field, node.Value);
        // Links are made only for the active view, so conditions in any other view have no
        // navigable link.
        if (syntaxView.Equals(SyntaxView.Active, LanguagePrimitives.GenericEqualityComparer))
        {
            // The link is globalized once, and that same value is registered and attached.
            var link = context2.Globalize(Link.NewConditionLink(node.Field, FSharpValueOption<Identifier>.ValueNone));
            context2.fgd.RegisterLink(link, result);
            result.Link = new DeclarationLinkViewModel(context2, link);
        }
        result.Snapshot();
        return result;
    }

    /// <summary>
    /// An expression-valued property: the expression's first code line as the value, further
    /// lines as rows under it.
    /// </summary>
    internal static PropertyViewModel ExpressionCodeLinesProperty(PropertyIndexNode<NodePath> node, SyntaxView syntaxView, ProjectionContextViewModel context, Position position, Identifier id, Vallavan.Syntax.Expression expression, Position expressionPosition, Unit unitVar)
    {
        // ToList gives an F# list so that Head and Tail can be taken; comments are kept. For
        // example, three lines give one value cell and two child rows.
        var lines = SeqModule.ToList(CodeViewModels.Container.Expression2CodeLines(context.fgd, expressionPosition, expression, node.Context.Value, true));
        // The list is empty when the object has no source or the expression position runs past its
        // end; the property then has no value cell.
        if (lines.IsEmpty)
            return new PropertyViewModel(context, position, id.Name, "", syntaxView, null, null);
        FSharpFunc<ProjectionContextViewModel, UIElement> first = new CodeLineCell(lines.Head);
        var result = new PropertyViewModel(context, position, id.Name, "", syntaxView, FSharpOption<FSharpFunc<ProjectionContextViewModel, UIElement>>.Some(first), null);
        foreach (var line in lines.Tail)
            result.AddChild(new GenericTabularViewModel(context, position, EmptyProjection.Instance, new CodeLineCell(line), FSharpOption<bool>.Some(true)));
        return result;
    }
}
