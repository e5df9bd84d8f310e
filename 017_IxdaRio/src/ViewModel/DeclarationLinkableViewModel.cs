/*
 * Exposes a declaration's link as an outline node's position, label and navigation commands. Each
 * member starts from the optional link: TryPosition uses the link's key identifier, Label uses its
 * declaration identifier name, and the two go-to commands pick a target. That choice depends on
 * whether the projection context was imported from an extension object and whether the link is
 * absolute. Without a link, these members return no position, an empty label or a no-op command.
 */
namespace IxdaRio.ViewModel;

using System;

using Vallavan.Basis;
using static Vallavan.Semantics.SemanticAnalysis;
using IxdaRio.ViewModel;

using Microsoft.FSharp.Core;

[Serializable]
[AbstractClass]
[AllowNullLiteral]
public abstract partial class DeclarationLinkableViewModel : DeclarationViewModel
{
	internal ProjectionContextViewModel? context;
	internal DeclarationLinkViewModel? link;
	internal DeclarationLinkViewModel? appliedSourceLink;

	public override FSharpOption<Vallavan.Syntax.Position>? TryPosition
	{
		get
		{
			var currentLink = this.GetLink();
			if (currentLink != null) {
				var keyIdentifier = currentLink.Value.TryKeyIdentifier;
				if (keyIdentifier != null) {
					var pos = keyIdentifier.Value.Position;

					// A negative start index marks a position that cannot be navigated to, so it
					// is reported as no position rather than as Some.
					if (pos.StartIndex < 0) {
						return null;
					}
					
					return FSharpOption<Vallavan.Syntax.Position>.Some(pos);
				}
			}
			
			return null;
		}
	}

	/// <summary>
	/// The link of the declaration, None while the node has no link.
	/// </summary>
	public FSharpOption<Link>? GetLink() =>
		this.link == null ? null : FSharpOption<Link>.Some(this.link.GetLink());

	public DeclarationLinkViewModel? Link
	{
		get => this.link;
		set => this.Set(
			ref this.link,
			value,
			nameof(this.Link));
	}

	public DeclarationLinkViewModel? AppliedSourceLink
	{
		set => this.Set(
			ref this.appliedSourceLink,
			value,
			nameof(this.AppliedSourceLink));
	}

	public override string Label
	{
		get
		{
			var currentLink = this.GetLink();
			if (currentLink != null) {
				var declarationIdentifier = currentLink.Value.TryDeclarationIdentifier;
				if (declarationIdentifier != null) {
					var id = declarationIdentifier.Value;
					return id.Name;
				}
			}

			return string.Empty;
		}
	}

	public System.Windows.Input.ICommand GoToExtensionDeclarationCommand
	{
		get {
			var r = this.Link;
			if (r == null) {
				return FuncCommand.Noop;
			}

			// Once past the null-link check, the context is dereferenced with !, so a node that
			// has a link needs its context set before this getter runs.
			var context = this.context!;
			
			if (context.ImportedFromExtensionObjectRef != null) {
				var absLink = r.GetLink();
				if (absLink.IsAbsolute) {
					return FuncCommand.New(_ => this.GotoAbsoluteLinkInVSCode(absLink) );
				}

				return FuncCommand.New(_ => this.GotoImportedExtensionObjectInVSCode());
			}
			else {
				return FuncCommand.Noop;
			}
		}
	}

	public System.Windows.Input.ICommand GoToDeclarationCommand
	{
		get {
			var r = this.Link;
			if (r == null) {
				return FuncCommand.Noop;
			}

			var context = this.context!;

			if (context.ImportedFromExtensionObjectRef != null) {
				var absLink = r.GetLink();
				if (absLink.IsAbsolute) {
					// Absolute links into an extension object are switched to the ExtendedObject
					// view before opening, so navigation targets the extended object through that
					// view.
					var absLink2 = absLink.WithView(LinkView.ExtendedObject);
					return FuncCommand.New(_ => this.OpenExtensionObjectAndNavigateAsync(absLink2));
				}

				return FuncCommand.New(_ => this.GotoImportedExtensionObjectDeclarationInIxdaRio());
			}
			else {
				// By default point to the local declaration
				return FuncCommand.New(_ => this.GotoSourceViewCommand(0, null));
			}
		}
	}
}
