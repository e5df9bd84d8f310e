/*
 * Base view model for outline nodes that stand for declarations, combining a projection context
 * with node-type flags, labels and search matching. OutlineNodeType folds the enabled and obsolete
 * state into the default type, and SyntaxName renders that combined type. For declaration
 * references it builds WPF context menus that bundle find-usages, flow searches, graph lookup and
 * source navigation, and attaches them to text runs. Condition expressions are rendered as text
 * blocks whose field and data-item names link back to their declarations through the context. Many
 * members dereference the context with !, so it has to be set before they are used.
 */
namespace IxdaRio.ViewModel;

using System;
using System.Collections.Generic;
using System.Linq;

using Vallavan.Basis;
using Vallavan.License;
using IxdaRio.ViewModel;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Syntax;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

using static Microsoft.FSharp.Core.ByRefKinds;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using static Microsoft.FSharp.Core.Operators;

using Microsoft.FSharp.Reflection;
using System.Runtime.CompilerServices;
using System.Security.AccessControl;

/// <summary>
/// Uma node na view representando algum código.
/// </summary>
[Serializable]
[AbstractClass]
[AllowNullLiteral]
public abstract partial class DeclarationViewModel : ObjectElementViewModel
{
	internal OutlineNodeTypes defaultNodeType;
	internal ProjectionContextViewModel? context;

	public abstract DeclarationViewModel UIClone(
		[OptionalArgument] FSharpOption<ProjectionContextViewModel>? context);

	public abstract void Outline(OutlineWriter writer);

	public ProjectionContextViewModel Context => context!;

	[Obsolete("Property is obsolete and will be removed")]
	public override object? ToolTip
	{
		get {
			if (DeclarationReference == null) {
				return SyntaxName;
			}

			return context!.appWorkspace.GetToolTip(DeclarationReference.Value, null);
		}
	}

	public ObjectViewSettingsViewModel ViewSettings => context!.objectViewSettings;

	public virtual string SyntaxName
	{
		get
		{
			return OutlineNodeType.ToPrettyString(true, false);
		}
	}

	public virtual bool IsDeclarationEnabled => true;

	public virtual ObsoleteState ObsoleteState => ObsoleteState.No;

	/// <summary>
	/// Para criar um SuperViewModel de maneira mais interna.
	/// </summary>
	public virtual void WriteDeclarations<b>(IEnumerable<b> items)
		where b : DeclarationViewModel
	{
		// The sequence is turned into an F# list once, so the head-and-tail walk below works on a
		// fixed set of items.
		var contents = SeqModule.ToList(items);

		// TailOrNull is null only for the empty list, so an empty input adds nothing, not even an
		// empty group.
		if (contents.TailOrNull == null) {
			return;
		}
		
		// The first item only names the group, because createSuper derives the SuperViewModel's
		// title from it; the loop below still adds this first item as a child.
		var n = contents.HeadOrDefault;
		var parent = createSuper(n);
		// Each pass adds the current head and moves on to the tail. For [a, b]: i=[b], add a,
		// contents=[b]; then i=[] (empty but not null), add b, contents=[]; the empty list's
		// TailOrNull is null, so the loop stops with both items added.
		for (var i = contents.TailOrNull; i != null; i = contents.TailOrNull) {
			var child = contents.HeadOrDefault;
			parent.AddChild(child);

			contents = i;
		}
		
		// The group is attached to this node only after it holds all its children.
		this.AddChild(parent);
	}

	public virtual OutlineNodeTypes OutlineNodeType
	{
		get
		{
			// Flags are OR-ed onto the default type. For example, a disabled node whose
			// ObsoleteState tag is 2 yields defaultNodeType | Disabled | ObsoleteRemoved.
			var nodeType = this.defaultNodeType;

			if (!this.IsDeclarationEnabled) {
				nodeType |= OutlineNodeTypes.Disabled;
			}
			
			// Tag 0 adds no flag, tag 1 adds ObsoletePending and tag 2 adds ObsoleteRemoved; there
			// is no default case, so any other tag also leaves the type unchanged.
			switch (this.ObsoleteState.Tag) {
				case 0:
					break;
				case 1:
					nodeType |= OutlineNodeTypes.ObsoletePending;
					break;
				case 2:
					nodeType |= OutlineNodeTypes.ObsoleteRemoved;
					break;
			}

			return nodeType;
		}
	}
	

	public virtual string? Label => null;

	/// <summary>
	/// Matching looks only at Label, which is null in this base class, so nodes that do not
	/// override Label hand null to the evaluator.
	/// </summary>
	public virtual bool Matches(OutlineSearchExpressionEvaluator searchExpression) {
		return searchExpression.Matches(this.Label);
	}
	
	/// <summary>
	/// Applies update to the current context and clones the node with the result, so callers can
	/// derive a changed context without building one themselves.
	/// </summary>
	public DeclarationViewModel UIClone(FSharpFunc<ProjectionContextViewModel, ProjectionContextViewModel> update)
	{
		return this.UIClone(FSharpOption<ProjectionContextViewModel>.Some(update.Invoke(this.context!)));
	}

	public bool IsCodeGraphReady => this.context!.appWorkspace.GraphService != null;

	/// <summary>
	/// The search is tied to this one declaration reference; the last two arguments are passed as
	/// null.
	/// </summary>
	public FeatureCommand CreateSearchCommand(PrismFeature feature, DeclarationReference globalDeclRef) {
		return this.DefaultSearchCommand(feature, FSharpOption<DeclarationReference>.Some(globalDeclRef), null, null);
	}

	public System.Windows.Input.ICommand CreateFindGraphNodeCommand(DeclarationReference globalDeclRef)
	{
		return FuncCommand.Developer(_ => this.FindGraphNodeCommand(globalDeclRef));
	}

	public System.Windows.Controls.ContextMenu CreateDeclarationReferenceContextMenu(
		FeatureCommand findUsages,
		FSharpOption<FeatureCommand>? findFlowsTo,
		FSharpOption<FeatureCommand>? findFlowsFrom,
		DeclarationReference globalDeclRef)
	{
		// Items are added in a fixed order, whatever order they were built in. The order is: find
		// usages, flows to, flows from, Find Node, a separator, Go to Source, the VS Code entry,
		// then the two developer items. Optional entries are skipped when their command is absent.
		System.Windows.Controls.ContextMenu a = new();

		var findUsagesMenuItem = new System.Windows.Controls.MenuItem() {
			Header = findUsages.Title,
			InputGestureText = this.ViewSettings.FindUsagesGestureText,
			Icon = new System.Windows.Controls.Viewbox() {
				Child = new System.Windows.Controls.TextBlock() {
					FontFamily = new System.Windows.Media.FontFamily("Segoe Fluent Icons, Segoe MDL2 Assets"),
					FontSize = 16,
					Text = "\uF003" // Icone SearchAndApps
				},
				VerticalAlignment = System.Windows.VerticalAlignment.Center,
				HorizontalAlignment = System.Windows.HorizontalAlignment.Center
			},
			Command = findUsages
		};

		// The flows-from item is built here, but it is only added to the menu after the flows-to
		// item below.
		System.Windows.Controls.MenuItem? findFlowsFromMenuItem = null;
		if (findFlowsFrom != null) {
			var fromCmd = findFlowsFrom.Value;
			findFlowsFromMenuItem = new System.Windows.Controls.MenuItem() {
				Header = fromCmd.Title,
				Icon = new System.Windows.Controls.Viewbox() {
					Child = new System.Windows.Controls.TextBlock() {
						FontFamily = new System.Windows.Media.FontFamily("Segoe Fluent Icons, Segoe MDL2 Assets"),
						FontSize = 16,
						Text = "\uE822" // Icone Import
					},
					VerticalAlignment = System.Windows.VerticalAlignment.Center,
					HorizontalAlignment = System.Windows.HorizontalAlignment.Center
				},
				Command = fromCmd
			};
		}


		var goToSource = new System.Windows.Controls.MenuItem() {
			Header = "Go to Source",
			Command = this.GoToPositionInSourceViewCommand
		};

		var gotoinVSCode = this.GotoLineInVSCodeCommand;

		var gotoinVSCodeIcon = new System.Windows.Controls.Viewbox() {
			VerticalAlignment = System.Windows.VerticalAlignment.Center,
			HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
		};

		// When the drawing resource is not found, the VS Code item keeps an empty icon box instead
		// of failing.
		var vsCodeImage = this.XamlResources.loader.TryGetResource<System.Windows.Media.DrawingImage>(
			"file_type_vscodeDrawingImage");
		if (vsCodeImage != null) {
			gotoinVSCodeIcon.Child = new System.Windows.Controls.Image() {
				Source = vsCodeImage.Value,
				VerticalAlignment = System.Windows.VerticalAlignment.Center,
			};
		}

		var gotoinVSCodeMenuItem = new System.Windows.Controls.MenuItem() {
			Header = $"{gotoinVSCode.Title}",
			Icon = gotoinVSCodeIcon,
			Command = gotoinVSCode
		};

		var a1 = a.Items.Add(findUsagesMenuItem);

		if (findFlowsTo != null) {
			// add Flows to button
			var toCmd = findFlowsTo.Value;
			var findFlowsToMenuItem = new System.Windows.Controls.MenuItem() {
				Header = toCmd.Title,
				Icon = new System.Windows.Controls.Viewbox() {
					Child = new System.Windows.Controls.TextBlock() {
						FontFamily = new System.Windows.Media.FontFamily("Segoe Fluent Icons, Segoe MDL2 Assets"),
						FontSize = 16,
						Text = "\uE825" // Icone Export
					},
					VerticalAlignment = System.Windows.VerticalAlignment.Center,
					HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
				},
				Command = toCmd
			};

			a1 = a.Items.Add(findFlowsToMenuItem);
		}

		if (findFlowsFrom != null) {
			a1 = a.Items.Add(findFlowsFromMenuItem);
		}
		
		// Find Node appears only when a flows-to command exists and reports IsExecutable, so it
		// depends on the to-command and not on the from-command.
		if (findFlowsTo != null && findFlowsTo.Value.IsExecutable) {
			// add find node 
			var findNodeMenuItem = new System.Windows.Controls.MenuItem() {
				Header = $"Find Node",
				Icon = new System.Windows.Controls.Viewbox() {
						Child = new System.Windows.Controls.TextBlock() {
							FontFamily = new System.Windows.Media.FontFamily("Segoe Fluent Icons, Segoe MDL2 Assets"),
							FontSize = 16,
							Text = "\uEF90" // Icone Source Control Graph
						},
						VerticalAlignment = System.Windows.VerticalAlignment.Center,
						HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
					},
				Command = this.CreateFindGraphNodeCommand(globalDeclRef)
			};

			a1 = a.Items.Add(findNodeMenuItem);
		}
		
		a1 = a.Items.Add(new System.Windows.Controls.Separator());
		a1 = a.Items.Add(goToSource);
		a1 = a.Items.Add(gotoinVSCodeMenuItem);

		// Applications with the developer feature get two extra entries, one for each value of the
		// list flag passed to createDevFeaturesDeclMenuItem.
		if (this.context!.appWorkspace.Application.HasDeveloperFeature) {
			a1 = a.Items.Add(createDevFeaturesDeclMenuItem(list: true));
			a1 = a.Items.Add(createDevFeaturesDeclMenuItem(list: false));
		}

		return a;
	}

	public void AddDeclarationReferenceContextMenu(PrismFeature findUsagesFeature, DeclarationReference globalDeclRef, System.Windows.Documents.Run run)
	{
		// All three commands share globalDeclRef. The two flow features are derived from the
		// find-usages feature, and each stays null when TryToFlow yields none for its direction.
		var findUsages = this.CreateSearchCommand(findUsagesFeature, globalDeclRef);

		var flowsFromFeature = findUsagesFeature.TryToFlow(Vallavan.License.FlowDirection.Out);
		var findFlowsFrom = flowsFromFeature == null
			? null
			: FSharpOption<FeatureCommand>.Some(this.CreateSearchCommand(flowsFromFeature.Value, globalDeclRef));
		
		var flowsToFeature = findUsagesFeature.TryToFlow(Vallavan.License.FlowDirection.In);
		var findFlowsTo = flowsToFeature == null
			? null
			: FSharpOption<FeatureCommand>.Some(this.CreateSearchCommand(flowsToFeature.Value, globalDeclRef));
		
		// The arguments are passed by position: findFlowsTo fills the findFlowsTo parameter and
		// findFlowsFrom fills the findFlowsFrom parameter, so each command lands on its own menu
		// item and Find Node follows the to-command.
		var findContextMenu = this.CreateDeclarationReferenceContextMenu(findUsages, findFlowsTo, findFlowsFrom, globalDeclRef);
		
		// The context menu and hand cursor are always attached, while the left-click handler is
		// added only when the view settings enable it.
		run.ContextMenu = findContextMenu;
		run.Cursor = System.Windows.Input.Cursors.Hand;
		if (this.ViewSettings.LeftClickToFindUsages) {
			// The run's DataContext becomes the find-usages command, and a left button press runs
			// that command through OnFindUsagesClick.
			run.DataContext = findUsages;
			run.MouseLeftButtonDown += (_, _) => this.OnFindUsagesClick(findUsages);
		}
	}

	public System.Windows.UIElement? GetConditionExpressionUI(ConditionExpression expr)
	{
		// Builds one TextBlock per expression; an expression kind that matches none of the cases
		// below yields an empty TextBlock.
		var style = this.context!.appWorkspace.Application.CodeStyle;

		var tb = new System.Windows.Controls.TextBlock();

		switch (expr)
		{
			case ConditionExpression.CONST constExpr:
			{
				var coste = constExpr.Item;
				tb.Inlines.Add(new System.Windows.Documents.Run("const("));
				// The single constant is wrapped in a one-element list so that the helper, which
				// prints comma-separated literal lists, can print it.
				tb.Inlines.Add(new System.Windows.Documents.Run(global::ParserHelper.PrintLiteralExpCommaList(FSharpList<Expression>.Cons(coste, FSharpList<Expression>.Empty))));
				tb.Inlines.Add(new System.Windows.Documents.Run(")"));
				break;
			}
			case ConditionExpression.FILTER filter:
			{
				var filterexpr = filter.Item;

				tb.Inlines.Add(new System.Windows.Documents.Run("filter("));
				// Left alignment is set only for filters, whose contents GetFilterExpressionUI
				// appends as inlines between "filter(" and ")".
				tb.TextAlignment = System.Windows.TextAlignment.Left;
				tb.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
				tb.Inlines.GetFilterExpressionUI(this, style, filterexpr);
				tb.Inlines.Add(new System.Windows.Documents.Run(")"));
				break;
			}
			case ConditionExpression.DataItemField df:
			{
				var field = df.Field;
				var dataItem = df.DataItem;
				
				var run1 = new System.Windows.Documents.Run(dataItem.Name);

				// Each name part is resolved against the node path and symbol index and given its
				// own globalized condition link. The data item and the field therefore become
				// separate navigable runs, shown as DataItem.Field.
				var dataItemDeclRef = this.Context.nodePath.Resolve(dataItem, this.Context.appWorkspace.SymbolIndex);
				var dataItemLink = this.Context.Globalize(Link.NewConditionLink(dataItem, FSharpValueOption<Identifier>.ValueNone));
				dataItemDeclRef.AttachToRun(
					this.Context.appWorkspace,
					run1,
					FSharpOption<Link>.Some(dataItemLink),
					null,
					FSharpOption<bool>.Some(this.Context.objectViewSettings.LeftClickToNavigate));

				tb.Inlines.Add(run1);
				tb.Inlines.Add(new System.Windows.Documents.Run("."));

				var run2 = new System.Windows.Documents.Run(field.Name);

				var fieldDeclRef = this.Context.nodePath.Resolve(field, this.Context.appWorkspace.SymbolIndex);
				var fieldLink = this.Context.Globalize(Link.NewConditionLink(field, FSharpValueOption<Identifier>.ValueNone));
				fieldDeclRef.AttachToRun(
					this.Context.appWorkspace,
					run2,
					FSharpOption<Link>.Some(fieldLink),
					null,
					FSharpOption<bool>.Some(this.Context.objectViewSettings.LeftClickToNavigate));

				tb.Inlines.Add(run2);
				break;
			}
			case ConditionExpression.FIELD ff:
			{
				var filterExpression = ff.Item2;
				var fieldIdentifier = ff.Item1;

				var suffix = "";
				var prefix = "";

				// Prefix and suffix wrap the name in matching parentheses. For example, a field X
				// with both UpperLimit and Filter set renders as field(upperlimit(filter(X))),
				// with only Filter as field(filter(X)), and with neither as field(X).
				if (filterExpression != null) {
					var options = filterExpression.Value;

					if (options.UpperLimit) {
						prefix = options.Filter ? "upperlimit(filter(" : "upperlimit(";
						suffix = options.Filter ? "))" : ")";
					}
					else if (options.Filter) {
						prefix = "filter(";
						suffix = ")";
					}
				}
				
				tb.Inlines.Add(new System.Windows.Documents.Run("field(" + prefix));
				var run = new System.Windows.Documents.Run(fieldIdentifier.Name);

				var fieldDeclRef = this.Context.nodePath.Resolve(fieldIdentifier, this.Context.appWorkspace.SymbolIndex);
				var fieldLink = this.Context.Globalize(Link.NewConditionLink(fieldIdentifier, FSharpValueOption<Identifier>.ValueNone));
				fieldDeclRef.AttachToRun(
					this.Context.appWorkspace,
					run,
					FSharpOption<Link>.Some(fieldLink),
					null,
					FSharpOption<bool>.Some(this.Context.objectViewSettings.LeftClickToNavigate));
				tb.Inlines.Add(run);
				tb.Inlines.Add(new System.Windows.Documents.Run(")" + suffix));
				break;
			}
		}

		return tb;
	}
	
	internal SuperViewModel createSuper(DeclarationViewModel node)
	{
		// TableRelationViewModel nodes get a fixed title; any other node uses the pretty-printed
		// collection type of its outline node type.
		var cloneName = node is TableRelationViewModel ? "Table Relation" : node.OutlineNodeType.CollectionType.ToPrettyString(true, true);
		return new SuperViewModel(this.context!, cloneName);
	}
}
