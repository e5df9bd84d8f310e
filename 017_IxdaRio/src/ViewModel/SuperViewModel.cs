namespace IxdaRio.ViewModel;

using System;
using System.Linq;
using Microsoft.FSharp.Core;

/// <summary>
/// A named group node ("Properties", "Triggers", ...) that holds declarations of one kind under
/// their parent in the declaration tree. It has no source of its own: it is virtual in the outline.
/// </summary>
[Serializable]
public sealed partial class SuperViewModel : DeclarationLinkableViewModel
{
	internal string name;

	public SuperViewModel(ProjectionContextViewModel context, string name)
	{
		this.name = name;
		Rendering.BindDeclaration(this, context, OutlineNodeTypes.Virtual);
	}

	public string Name => name;

	public override string Label => name;

	public override string SyntaxName => name;

	/// <summary>
	/// The group writes a virtual node holding the outline of its declarations.
	/// </summary>
	public override void Outline(OutlineWriter writer)
	{
		writer.StartWriteOutline(this.context!, this.OutlineNodeType, this);
		this.WriteItemsOutline(writer, this.Children.OfType<DeclarationViewModel>());
		writer.StopWriteOutline();
	}

	/// <summary>
	/// The clone is an empty group of the same name; the children are cloned by their own nodes.
	/// </summary>
	public override DeclarationViewModel UIClone([OptionalArgument] FSharpOption<ProjectionContextViewModel>? replaceContextOpt)
	{
		var newContext = replaceContextOpt != null ? replaceContextOpt.Value : this.context!;
		return new SuperViewModel(newContext, name) { Link = this.Link };
	}

	public override string ToString() => $"SuperViewModel {{name = {name}}}";
}
