using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel;

public static partial class ViewModelProjection
{
    /// <summary>
    /// Projects a property by its kind: null, string (one line or several), integer, boolean,
    /// expression, literal (InitValue of an enum field as an expression); every other kind goes
    /// through the cached general projection.
    /// </summary>
    public static PropertyViewModel ProjectProperty(ProjectionContextViewModel context, PropertyIndexNode<NodePath> node, SyntaxView syntaxView)
    {
        switch (node.Node)
        {
            case Property.PropertyNull:
                return ProjectNullProperty(context, node, syntaxView);
            case Property.StringProperty:
                return ProjectStringOrLiteralProperty(context, node, syntaxView);
            case Property.IntProperty:
                return ProjectIntProperty(context, node, syntaxView);
            case Property.BooleanProperty:
                return ProjectBooleanProperty(context, node, syntaxView);
            case Property.ExpressionProperty:
                return ProjectExpressionProperty(context, node, syntaxView);
            case Property.LiteralOrEnumLiteralProperty:
                return ProjectLiteralProperty(context, node, syntaxView);
            default:
                return ProjectGeneralProperty(context, node, syntaxView);
        }
    }

    /// <summary>
    /// Line clean-up for multi-line string properties split at '\n': drops the '\r' of CRLF text.
    /// </summary>
    internal sealed class TrimCarriageReturn : FSharpFunc<string, string>
    {
        internal static readonly TrimCarriageReturn Instance = new TrimCarriageReturn();

        public override string Invoke(string line) => line.TrimEnd('\r');
    }

    /// <summary>The link of a page view node (its name).</summary>
    internal static Link NodeLink(PageViewIndexNode<NodePath> node) =>
        Link.NewPageViewLink(((IDeclarationIndexNode<NodePath>)node).Identifier);

    /// <summary>The link of a report layout node (its name).</summary>
    internal static Link NodeLink(ReportLayoutIndexNode<NodePath> node) =>
        Link.NewReportLayoutLink(((IDeclarationIndexNode<NodePath>)node).Identifier);

    /// <summary>The link of a report data item node (its name).</summary>
    internal static Link NodeLink(ReportDataItemIndexNode<NodePath> node) =>
        Link.NewReportDataItemLink(((IDeclarationIndexNode<NodePath>)node).Identifier);

    /// <summary>The link of a report column node (its name, no data item qualifier).</summary>
    internal static Link NodeLink(ReportColumnIndexNode<NodePath> node) =>
        Link.NewReportColumnLink(((IDeclarationIndexNode<NodePath>)node).Identifier, FSharpValueOption<Identifier>.ValueNone);
}
