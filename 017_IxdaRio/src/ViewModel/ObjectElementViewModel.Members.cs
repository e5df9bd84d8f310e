using Microsoft.FSharp.Core;
using Vallavan.Semantics;
using Vallavan.Syntax;

namespace IxdaRio.ViewModel;

/// <summary>
/// The members an element of an object's view may override; by default an element has no source
/// position, no declaration behind it, no tool tip and no source text of its own.
/// </summary>
public abstract partial class ObjectElementViewModel
{
    public virtual FSharpOption<Position> TryPosition => null;

    /// <summary>
    /// Where the element's source text stops (exclusive); with <see cref="TryPosition"/> it gives
    /// <see cref="TrySourceRange"/>.
    /// </summary>
    public virtual FSharpValueOption<int> TryStopIndex => FSharpValueOption<int>.ValueNone;

    public virtual FSharpOption<SemanticAnalysis.DeclarationReference> DeclarationReference => null;

    public virtual object? ToolTip => null;

    /// <summary>The text the object explorer shows for the element.</summary>
    public virtual string ExplorerName => ToString();

    public virtual FSharpValueOption<string> SourceText => FSharpValueOption<string>.ValueNone;

    /// <summary>
    /// A range can be shown only when the element knows where it starts and stops.
    /// </summary>
    internal bool CanGoToRangeInSourceView(object _) => TrySourceRange.IsSome;

    internal void GoToRangeInSourceViewHandler(object _)
    {
        var range = TrySourceRange;
        if (range.IsSome)
            context.AppWorkspace.GoToRangeInSourceView(range.Value.StartIndex, range.Value.StopIndex - range.Value.StartIndex);
    }

    internal bool CanGoToPositionInSourceView(object _) => TryPosition != null;

    internal void GoToPositionInSourceView(object _)
    {
        var position = TryPosition;
        if (position != null)
            context.AppWorkspace.GoToPositionInSourceView(position.Value.StartIndex);
    }

    /// <summary>
    /// Copies the element's source text; an element without a source range copies nothing.
    /// </summary>
    internal void CopySourceToClipboard(object _)
    {
        var source = Source;
        if (source != null)
            System.Windows.Clipboard.SetText(source);
    }

    internal IxdaRio.CommandArgumentStatus CopySourceToClipboardStatus(object _) =>
        TrySourceRange.IsSome
            ? IxdaRio.CommandArgumentStatus.Enabled
            : IxdaRio.CommandArgumentStatus.NewConditionFailure("The element has no source range.");

    internal bool CanCopyTranslationIdToClipboard(object _) => !string.IsNullOrEmpty(CreatePathKey(true, true));

    internal void CopyTranslationIdToClipboard(object _) => System.Windows.Clipboard.SetText(CreatePathKey(true, true));

    internal bool CanCopyTranslationKeySourceToClipboard(object _) => !string.IsNullOrEmpty(CreatePathKey(false, true));

    internal void CopyTranslationKeySourceToClipboard(object _) => System.Windows.Clipboard.SetText(CreatePathKey(false, true));

    /// <summary>
    /// Translation diagnostics need the workspace's translation index and a translation id of the element.
    /// </summary>
    internal bool CanShowTranslationDiagnostics(object _) =>
        context.AppWorkspace.LanguageTranslationIndex != null && !string.IsNullOrEmpty(CreatePathKey(true, true));

    /// <summary>
    /// Shows the element's translation id, the text it is made from and the translation files that
    /// apply to the module of the element's object.
    /// </summary>
    internal void ShowTranslationDiagnostics(object _)
    {
        var index = context.AppWorkspace.LanguageTranslationIndex;
        if (index == null)
            return;
        var text = new System.Text.StringBuilder();
        text.AppendLine("Translation ID: " + CreatePathKey(true, true));
        text.AppendLine("Key source: " + CreatePathKey(false, true));
        var files = index.TranslationFilesApplicableToModule(context.DefinedInObject.Module);
        text.AppendLine(files.Length == 0 ? "No translation file applies to the module." : "Translation files:");
        foreach (var file in files)
            text.AppendLine("  " + file.FilePath.Name + " (" + file.ContainerModuleName + ")");
        context.AppWorkspace.DialogService.ShowInformation("Translation diagnostics", text.ToString());
    }

    /// <summary>
    /// A search needs the declaration; a given condition must hold too (see the search closures).
    /// </summary>
    internal IxdaRio.CommandArgumentStatus DefaultSearchCondition(Vallavan.License.PrismFeature feature, FSharpOption<SemanticAnalysis.DeclarationReference> declarationRef, FSharpOption<FSharpFunc<object, IxdaRio.CommandArgumentStatus>> condition, FSharpOption<object> argument) =>
        new IxdaRio.ViewModel.Internal.Container.CanRunFeatureCommand { @this = this, feature = feature, declarationRef = declarationRef, condition = condition }.Invoke(argument);

    /// <summary>
    /// Opens the usages (or flows) window of the declaration, narrowed to the target object.
    /// </summary>
    internal void DefaultSearch(Vallavan.License.PrismFeature feature, FSharpOption<SemanticAnalysis.DeclarationReference> declarationRef, FSharpOption<Vallavan.Workspace.QualifiedObjectReference> targetObjectRef, FSharpOption<object> argument) =>
        new IxdaRio.ViewModel.Internal.Container.RunFeatureCommand { @this = this, feature = feature, declarationRef = declarationRef, targetObjectRef = targetObjectRef }.Invoke(argument);

    /// <summary>
    /// The node path of the element, as the workspace shows it.
    /// </summary>
    internal object CreateVisualNodePath() => context.AppWorkspace.GetVisualNodePath(context.nodePath);
}
