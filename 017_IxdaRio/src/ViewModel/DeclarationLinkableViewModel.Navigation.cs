namespace IxdaRio.ViewModel;

using Microsoft.FSharp.Core;
using static Vallavan.Semantics.SemanticAnalysis;

public abstract partial class DeclarationLinkableViewModel
{
	/// <summary>
	/// Shows the declaration in the source view: its position plus offset, or a range of the given
	/// length from there.
	/// </summary>
	internal void GotoSourceViewCommand(int offset, FSharpOption<int>? length)
	{
		var position = this.TryPosition;
		if (position == null) {
			return;
		}

		var start = position.Value.StartIndex + offset;
		if (length != null) {
			this.context!.AppWorkspace.GoToRangeInSourceView(start, length.Value);
		} else {
			this.context!.AppWorkspace.GoToPositionInSourceView(start);
		}
	}

	/// <summary>
	/// Opens the object an absolute link points into at this declaration's position in VS Code.
	/// </summary>
	internal void GotoAbsoluteLinkInVSCode(Link absLink)
	{
		var target = absLink.Object;
		if (target == null) {
			return;
		}

		var position = this.TryPosition;
		var location = new IxdaRio.SourceLocation(target.Value, position != null ? position.Value : default(Vallavan.Syntax.Position));
		var command = IxdaRio.CommonFeatureCommands.GotoLineInVSCodeCommand(this.context!.AppWorkspace, location);
		if (command.CanExecute(null)) {
			command.Execute(null);
		}
	}

	/// <summary>
	/// Opens the extension object the declaration was imported from at its position in VS Code.
	/// </summary>
	internal void GotoImportedExtensionObjectInVSCode()
	{
		var extensionRef = this.context!.ImportedFromExtensionObjectRef;
		if (extensionRef == null) {
			return;
		}

		var position = this.TryPosition;
		var location = new IxdaRio.SourceLocation(extensionRef.Value, position != null ? position.Value : default(Vallavan.Syntax.Position));
		var command = IxdaRio.CommonFeatureCommands.GotoLineInVSCodeCommand(this.context!.AppWorkspace, location);
		if (command.CanExecute(null)) {
			command.Execute(null);
		}
	}

	/// <summary>
	/// Opens the extension object the declaration was imported from in this application.
	/// </summary>
	internal void GotoImportedExtensionObjectDeclarationInIxdaRio()
	{
		var extensionRef = this.context!.ImportedFromExtensionObjectRef;
		if (extensionRef == null) {
			return;
		}

		var link = Vallavan.Semantics.SemanticAnalysis.Link.NewExternalObjectLink(extensionRef.Value, FSharpValueOption<Vallavan.Semantics.SemanticAnalysis.ObjectUsageMetadata>.ValueNone);
		this.context!.AppWorkspace.Navigator.GoTo(new IxdaRio.NavigatorOptions(link, null, IxdaRio.ReloadPolicy.Load, IxdaRio.NavigationErrorPolicy.Dialog));
	}

	/// <summary>
	/// Opens the object of an absolute link and navigates to the linked declaration.
	/// </summary>
	internal void OpenExtensionObjectAndNavigateAsync(Vallavan.Semantics.SemanticAnalysis.Link link) =>
		Microsoft.FSharp.Control.FSharpAsync.StartImmediate(
			this.context!.AppWorkspace.Navigator.GoToAsync(new IxdaRio.NavigatorOptions(link, null, IxdaRio.ReloadPolicy.Load, IxdaRio.NavigationErrorPolicy.Dialog)),
			null);
}
