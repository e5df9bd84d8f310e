namespace IxdaRio.ViewModel;

using System.Collections.Generic;

public abstract partial class DeclarationViewModel
{
	/// <summary>
	/// Writes the outline of each item in list order; a null list writes nothing.
	/// </summary>
	public void WriteItemsOutline<T>(OutlineWriter writer, IEnumerable<T> items)
		where T : DeclarationViewModel
	{
		if (items == null) {
			return;
		}

		foreach (var item in items) {
			item.Outline(writer);
		}
	}

	internal IxdaRio.XamlResources XamlResources => context!.Application.XamlResources;

	/// <summary>
	/// Opens the declaration's line of the shown object in Visual Studio Code.
	/// </summary>
	public IxdaRio.FeatureCommand GotoLineInVSCodeCommand
	{
		get {
			var position = TryPosition;
			var location = new IxdaRio.SourceLocation(context!.selectionObjectRef, position != null ? position.Value : default(Vallavan.Syntax.Position));
			return IxdaRio.CommonFeatureCommands.GotoLineInVSCodeCommand(context!.appWorkspace, location);
		}
	}

	/// <summary>
	/// Developer menu entry that copies the declaration reference of this node, or with list set
	/// the references of every step of its node path, one a line.
	/// </summary>
	internal System.Windows.Controls.MenuItem createDevFeaturesDeclMenuItem(bool list)
	{
		var item = new System.Windows.Controls.MenuItem {
			Header = list ? "Copy Node Path Declaration References" : "Copy Declaration Reference",
		};
		item.Click += (_, _) => {
			string text;
			if (list) {
				text = string.Join(System.Environment.NewLine,
					System.Linq.Enumerable.Select(context!.nodePath.DeclarationReferences(context!.appWorkspace.SymbolIndex), d => d.ToString()));
			} else {
				var declRef = DeclarationReference;
				text = declRef != null ? declRef.Value.ToString() : "";
			}
			System.Windows.Clipboard.SetText(text);
		};
		return item;
	}

	/// <summary>
	/// A left click on a declaration reference runs its find usages command, when it can run.
	/// </summary>
	internal void OnFindUsagesClick(IxdaRio.FeatureCommand findUsages)
	{
		if (findUsages.CanExecute(null)) {
			findUsages.Execute(null);
		}
	}
}
