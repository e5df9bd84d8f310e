using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Microsoft.FSharp.Core;
using Vallavan.License;
using Vallavan.Semantics;
using Vallavan.Syntax;
using Vallavan.Workspace;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel;

public partial class ObjectReferenceViewModel
{
    /// <summary>
    /// The reference as a text block in the given format (Composite by default): it navigates to the
    /// object on a left click (unless <paramref name="navigate" /> is false) and has the object
    /// reference context menu.
    /// </summary>
    public UIElement ReferenceUI([OptionalArgument] FSharpOption<Link> sourceLink, [OptionalArgument] FSharpOption<ObjectReferenceFormat> format, [OptionalArgument] FSharpOption<bool> navigate)
    {
        var textBlock = new TextBlock();
        foreach (var content in this.ReferenceTextContents(format))
        {
            if (content is TextContent.Inline inline)
                textBlock.Inlines.Add(inline.Item);
            else if (content is TextContent.UI ui)
                textBlock.Inlines.Add(new InlineUIContainer(ui.Item));
        }
        textBlock.ToolTip = this.ToolTipUI;
        if (navigate == null || navigate.Value)
            this.TryAddNavigationTo(textBlock, sourceLink);
        this.TryAddContextMenuTo(textBlock);
        return textBlock;
    }

    /// <summary>The object reference (type and id or name) without its module.</summary>
    public Vallavan.Syntax.ObjectReference ObjectReference => this.qualifiableObjectRef.Object;

    /// <summary>The design area the object's id falls in; None for an object without an id.</summary>
    public FSharpOption<DesignArea> DesignArea
    {
        get
        {
            var id = this.ObjectReference.Id;
            return id.IsSome ? Vallavan.Syntax.DesignArea.OfId(id.Value) : null;
        }
    }

    /// <summary>The name of the object's design area; null where there is none.</summary>
    public string Classification => this.DesignArea?.Value.Name;

    internal IEnumerable<TextContent> referenceTextContentsSeq(FSharpOption<ObjectReferenceFormat> format)
    {
        var text = this.context.SymbolIndex.FormatObjectReference(this.qualifiableObjectRef, format == null ? ObjectReferenceFormat.Composite : format.Value);
        yield return TextContent.NewInline(new Run(text)
        {
            Foreground = this.context.Application.CodeStyle.typeStyles.typeNameForeground,
            FontWeight = this.context.Application.CodeStyle.typeStyles.typeNameFontWeight
        });
    }

    internal void addNavigationHandler(FrameworkElement ui, FSharpOption<Link> sourceLink, DeclarationReference declaration)
    {
        ui.MouseLeftButtonUp += (_, args) =>
        {
            args.Handled = true;
            this.context.Navigator.GoTo(new NavigatorOptions(declaration.Link(this.context.SymbolIndex), sourceLink, ReloadPolicy.Load, NavigationErrorPolicy.Dialog));
        };
    }

    /// <summary>The syntax translation error the code graph recorded for the object, if any.</summary>
    internal FSharpOption<System.Exception> LastTranslationErrorOpt(Vallavan.Graph.ICodeGraphService service, QualifiedObjectReference q)
    {
        var symbol = this.context.SymbolIndex.TryContextFreeObjectSymbol(q);
        return symbol.IsSome ? Vallavan.Graph.CodeGraphServiceExtensions.TryGetSymbolException(service, symbol.Value) : null;
    }

    /// <summary>The name-resolution translation error the code graph recorded for the object, if any.</summary>
    internal FSharpOption<System.Exception> LastGraphNameResolutionTranslationErrorOpt(Vallavan.Graph.ICodeGraphService service, QualifiedObjectReference q)
    {
        var symbol = this.context.SymbolIndex.TryContextFreeObjectSymbol(q);
        return symbol.IsSome ? Vallavan.Graph.CodeGraphServiceExtensions.TryGetSymbolDiagnostic(service, symbol.Value) : null;
    }

    internal IEnumerable<TextContent> quotedSeq(string str) => new Container.QuotedTextSequence(this, str, 0, null);

    /// <summary>A search needs the object's declaration.</summary>
    internal FSharpFunc<FSharpOption<object>, IxdaRio.CommandArgumentStatus> searchCondition() =>
        FuncConvert.FromFunc<FSharpOption<object>, IxdaRio.CommandArgumentStatus>(_ =>
            this.declarationReference.Value != null
                ? IxdaRio.CommandArgumentStatus.Enabled
                : IxdaRio.CommandArgumentStatus.NewConditionFailure("The object is not in the workspace."));

    /// <summary>Opens the usages window (or the flows window of a find-flows feature) of the object.</summary>
    internal FSharpFunc<FSharpOption<object>, Unit> searchHandler(PrismFeature feature) =>
        FuncConvert.FromAction<FSharpOption<object>>(_ =>
        {
            var declaration = this.declarationReference.Value;
            if (declaration == null)
                return;
            if (feature.IsFindFlows && feature.TryFindFlowsDirection != null)
            {
                this.context.FlowsWindow(new FlowSearchOptions(declaration.Value, feature.TryFindFlowsDirection.Value));
            }
            else
            {
                this.context.UsagesWindow(new DeclarationReferenceSearchOptions(
                    global::Vallavan.Semantics.DeclarationSearch.NewSingle(declaration.Value),
                    FSharpValueOption<int>.ValueNone,
                    SearchObjectFilter.All,
                    FSharpValueOption<bool>.ValueNone,
                    FuncConvert.FromFunc<Link, bool>(_ => true)));
            }
        });
}
