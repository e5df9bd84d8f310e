/*
 * View models for the nodes of a code graph that is shown as a tree. The abstract base holds the
 * filter and display state that the tree's views bind to: IsAccepted, IsPinned and
 * HasAcceptedDescendant combine into IsPathAccepted, and each of those setters raises that change
 * so filtered views refresh. Pinning also keeps the Pinned collection of the shared
 * IGraphNodeContext in step, and it may switch the context to include unpinned nodes or rebuild
 * the view. Three concrete kinds supply identity, label, link, text matching and navigation:
 * modules, objects, and generic nodes that may carry a step number within a flow.
 */
using IxdaRio.Mvvm.ViewModels.Tree;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Vallavan.License;
using Vallavan.Semantics;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Syntax;
using Vallavan.Graph;
using Vallavan.Workspace;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using System.Windows.Input;

namespace IxdaRio.ViewModel
{
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.AbstractClassAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    public abstract class GraphNodeViewModel : TreeNodeViewModel
    {
        /// <summary>
        /// This is the node's identity in the graph; FindShortestPathCommand compares it with the
        /// context's flow search origin.
        /// </summary>
        public abstract long Id { get; }
        
        public abstract Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.Link> Link { get; }

        /// <summary>
        /// Each node kind implements this and checks the text against its own name fields using the
        /// given comparison.
        /// </summary>
        public abstract bool NodeMatches(string text, StringComparison comparison);

        public bool HasDeveloperFeature {
            get {
                return context.Workspace.Application.HasDeveloperFeature;
            }
        }
        public bool IsTreeDebugVisible {
            get {
                return false;
            }
        }
        public virtual bool? IsFirstStep {
            get {
                return null;
            }
        }
        public virtual bool? IsLastStep {
            get {
                return null;
            }
        }
        /// <summary>
        /// IsDispatch and IsCrud below are derived from this label alone.
        /// </summary>
        public abstract NodeLabel Label { get; }
        public virtual bool IsEventPublisher {
            get {
                return false;
            }
        }

        /// <summary>
        /// Cast is deferred, so it runs as callers iterate, and it throws as soon as it meets a
        /// child that is not a GraphNodeViewModel.
        /// </summary>
        public IEnumerable<GraphNodeViewModel> GraphNodeChildren {
            get {
                return this.Children.Cast<GraphNodeViewModel>();
            }
        }
        /// <summary>
        /// Each of the simple state properties below stores its value through Set, passing its own
        /// property name so that bindings refresh.
        /// </summary>
        internal ICollectionView childrenView;
        public ICollectionView ChildrenView {
            get {
                return childrenView;
            }
            set {
                this.Set(ref childrenView, value, nameof(ChildrenView));
            }
        }
        internal bool? isLastSibling;
        public bool? IsLastSibling {
            get {
                return isLastSibling;
            }
            set {
                this.Set(ref isLastSibling, value, nameof(IsLastSibling));
            }
        }
        internal bool isFlowNode;
        public bool IsFlowNode {
            get {
                return isFlowNode;
            }
            set {
                this.Set(ref isFlowNode, value, nameof(IsFlowNode));
            }
        }
        internal bool isFlowChild;
        public bool IsFlowChild {
            get {
                return isFlowChild;
            }
            set {
                this.Set(ref isFlowChild, value, nameof(IsFlowChild));
            }
        }
        internal bool isPinned;
        public bool IsPinned {
            get {
                return isPinned;
            }
            set {
                // When the only pinned node is being unpinned and unpinned nodes are hidden, the view is
                // switched to include unpinned nodes. This check runs before the new value is
                // stored, so it looks at the count from before this change.
                if (!value && isPinned && context.Pinned.Count == 1 && !context.IncludeUnpinned)
                {
                    context.IncludeUnpinned = true;
                };
                var isPathAccepted = !this.IsPathAccepted;
                // Everything below depends on SetAndThen returning true, so setting the value the
                // property already holds leaves Pinned and the view untouched.
                if (this.SetAndThen(ref isPinned, value, nameof(IsPinned)))
                {
                    // IsPathAccepted has no field of its own, so each of its inputs raises its
                    // change, both here and in the IsAccepted and HasAcceptedDescendant setters.
                    this.OnPropertyChanged(nameof(IsPathAccepted));
                    if (isPinned)
                        context.Pinned.Add(this);
                    else
                    {
                        var removed = context.Pinned.Remove(this);
                    }
                    // The view is rebuilt only when a node that was not path-accepted becomes
                    // pinned. Because isPathAccepted already holds the negated value,
                    // it is true when the node was not accepted before. If it was accepted,
                    // pinning it changes nothing that is visible.
                    if ((isPathAccepted)
                    && (this.IsPinned))
                    {
                        context.InvalidateView();
                    }
                }
            }
        }
        internal bool isIncludedStep;
        public bool IsIncludedStep {
            get {
                return isIncludedStep;
            }
            set {
                this.Set(ref isIncludedStep, value, nameof(IsIncludedStep));
            }
        }
        internal bool hasSearchText;
        public bool HasSearchText {
            get {
                return hasSearchText;
            }
            set {
                this.Set(ref hasSearchText, value, nameof(HasSearchText));
            }
        }
        internal bool isAccepted;
        public bool IsAccepted {
            get {
                return isAccepted;
            }
            set {
                if (this.SetAndThen(ref isAccepted, value, nameof(IsAccepted)))
                {
                    this.OnPropertyChanged(nameof(IsPathAccepted));
                }
            }
        }
        internal bool hasAcceptedDescendant;
        public bool HasAcceptedDescendant {
            get {
                return hasAcceptedDescendant;
            }
            set {
                if (this.SetAndThen(ref hasAcceptedDescendant, value, nameof(HasAcceptedDescendant)))
                {
                    this.OnPropertyChanged(nameof(IsPathAccepted));
                }
            }
        }
        /// <summary>
        /// Example: a node that fails the filter but has an accepted child returns true, so it
        /// stays on the path down to that child.
        /// </summary>
        public bool IsPathAccepted {
            get {
                if (this.IsAccepted || this.IsPinned) return true;
                return this.HasAcceptedDescendant;
            }
        }
        /// <summary>
        /// True when the tree shows this node: its path and the path of every graph node above it
        /// are accepted (the views filter every level on IsPathAccepted).
        /// </summary>
        public bool IsDisplayed {
            get {
                // Walks up through Parent until it reaches something that is not a graph node,
                // null included; one ancestor that is not accepted makes this false even when the
                // node itself is accepted.
                for (object node = this; node is GraphNodeViewModel graphNode; node = graphNode.Parent)
                {
                    if (!graphNode.IsPathAccepted) return false;
                }
                return true;
            }
        }
        /// <summary>True when the current filter accepts this node itself.</summary>
        public bool PassesFilter => this.IsAccepted;
        public bool IsDispatch {
            get {
                // Both classifications depend only on Label, so a subclass can change these
                // results only through its Label.
                return NodeLabelClassification.isDispatch(this.Label);
            }
        }
        public bool IsCrud {
            get {
                return NodeLabelClassification.HasRimdOperation(this.Label);
            }
        }
        /// <summary>
        /// This base-level context serves IsPinned, HasDeveloperFeature and the shortest-path
        /// command; subclasses declare their own context field, which hides this one from their
        /// members.
        /// </summary>
        internal IGraphNodeContext context;
        
        public void ApplyExpansion(ExpansionStateInstruction instr) {
            // Passes the instruction to the expansion module with this node as its target.
            ExpansionStateInstructionModule.apply(instr, null, this, 0);
        }
        public ICommand ToggleIsPinnedCommand {
            get {
                // A new command is built on every read, and it flips IsPinned through the setter
                // so that Pinned and the view stay in step.
                return FuncCommand.New(FuncConvert.FromAction<object>(delegate (object _) {
                    this.IsPinned = !(this.IsPinned);
                }));
            }
        }
        public FeatureCommand FindShortestPathCommand {
            get {
                // The condition set below adds only the origin check, and its failure message
                // explains why the command is disabled.
                return FeatureCommand.New(PrismFeature.FindShortestPath, null, null, null, null)
                    .SetCondition<object>(FuncConvert.FromFunc<FSharpOption<object>, CommandArgumentStatus>((FSharpOption<object> _) => {
                        // The licence is checked by the FeatureCommand itself; the path needs a
                        // flow search origin other than this node.
                        return context.FlowSearchOrigin != null && context.FlowSearchOrigin.Value != this.Id
                            ? CommandArgumentStatus.Enabled
                            : CommandArgumentStatus.NewConditionFailure("No other flow search origin");
                    }))
                    .SetHandler<object>(FuncConvert.FromFunc<FSharpOption<object>, Unit>(delegate (FSharpOption<object> param) {
                        // The path runs from the flow search origin to this node's Id.
                        context.Workspace.ShortestPathWindow(context.FlowSearchOrigin.Value,
                                this.Id, context.SearchOptions);
                        // F# unit is represented as null, so returning null completes the handler.
                        return null;
                    }));
            }
        }

        /// <summary>
        /// The shortest path between this node and the flow search origin, in the search's
        /// direction (IxdaRio.ViewModel.Internal.CodeGraph's FlowSearchTo, when CanFlowSearchTo allows it).
        /// </summary>
        public FeatureCommand FlowSearchToCommand {
            get {
                // Both the enabled check and the action go to CodeGraph, with this node as the
                // argument.
                return FeatureCommand.New(PrismFeature.FindShortestPath, null, null, null, null)
                    .SetCondition<object>(FuncConvert.FromFunc<FSharpOption<object>, CommandArgumentStatus>(_ => IxdaRio.ViewModel.Internal.CodeGraph.CanFlowSearchTo(this)))
                    .SetHandler<object>(FuncConvert.FromFunc<FSharpOption<object>, Unit>(_ => { IxdaRio.ViewModel.Internal.CodeGraph.FlowSearchTo(this); return null; }));
            }
        }

        public abstract ICommand NavigateCommand { get; }
    }
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    public partial class ModuleGraphNodeViewModel : GraphNodeViewModel
    {
        internal long nodeId;
        internal Guid moduleId;
        /// <summary>
        /// This field hides the base class's context: NavigateCommand here reads this one, while
        /// inherited members such as IsPinned read the base field.
        /// </summary>
        internal IGraphNodeContext context;
        internal ModuleDefinition details;

        public override long Id => nodeId;

        public override NodeLabel Label => NodeLabel.Module;

        /// <summary>
        /// A module has no declaration link; navigation goes through NavigateCommand.
        /// </summary>
        public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.Link> Link =>
            FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.Link>.ValueNone;

        public Guid ModuleId => moduleId;

        public ModuleDefinition Details => details;

        /// <summary>
        /// A null name or publisher counts as empty. Example: with OrdinalIgnoreCase, the text
        /// "sal" matches a module named "Sales", and an empty text matches every module.
        /// </summary>
        public override bool NodeMatches(string text, StringComparison comparison) =>
            (details.Name ?? "").Contains(text, comparison) || (details.Publisher ?? "").Contains(text, comparison);

        public override ICommand NavigateCommand {
            get {
                return FuncCommand.New(FuncConvert.FromAction<object>(delegate (object _) {
                    // A module has no declaration link to navigate to; the workspace selects it.
                    context.Workspace.SelectModule(this.details.Id);
                }));
            }
        }
    }
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    public partial class ObjectGraphNodeViewModel : GraphNodeViewModel
    {
        internal QualifiedObjectReference qoref;
        internal long nodeId;
        internal IGraphNodeContext context;

        public override long Id => nodeId;

        /// <summary>
        /// The label is derived from the object's type each time it is read.
        /// </summary>
        public override NodeLabel Label => Vallavan.Graph.ALSyntaxExtensions.ToNodeLabel(qoref.Object.Type);

        /// <summary>
        /// This is always present: an external-object link built from qoref with no usage metadata,
        /// created anew on every read.
        /// </summary>
        public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.Link> Link =>
            FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.Link>.NewValueSome(
                global::Vallavan.Semantics.SemanticAnalysis.Link.NewExternalObjectLink(qoref, FSharpValueOption<ObjectUsageMetadata>.ValueNone));

        /// <summary>
        /// Matches the object's name; an object without a name matches nothing.
        /// </summary>
        public override bool NodeMatches(string text, StringComparison comparison) =>
            Name is { } name && name.Contains(text, comparison);

        public override ICommand NavigateCommand {
            get {
                // Navigation is asynchronous. The command wraps an FSharpAsync that goes to the
                // object's link.
                return FuncCommand.New(FuncConvert.FromFunc<object, FSharpAsync<Unit>>((object _) => IxdaRio.ViewModel.Internal.CodeGraph.GoTo(this)));
            }
        }

        public ObjectType Type {
            get {
                return qoref.Object.Type;
            }
        }
        public string Name {
            get {
                // When TryGetName finds no name the result is null, which NodeMatches treats as no
                // match.
                return ValueOption.DefaultValue<string>(null, ReferenceExtensions.TryGetName(qoref.Object.Reference));
            }
        }
    }
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::System.Serializable]
    public partial class GenericGraphNodeViewModel : GraphNodeViewModel
    {
        /// <summary>
        /// The total step count is held as a function and called on every read of StepTotal and
        /// IsLastStep, so those values reflect the moment of the read.
        /// </summary>
        internal FSharpValueOption<FSharpFunc<global::Microsoft.FSharp.Core.Unit, int>> stepTotal;
        /// <summary>
        /// Step numbers count from one: IsFirstStep treats 1 as the first step.
        /// </summary>
        internal FSharpValueOption<int> stepNumber;
        internal long nodeId;
        internal FSharpValueOption<string> name;
        internal FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.Link> link;
        internal NodeLabel label;
        internal bool isPublisher;
        /// <summary>
        /// This field hides the base class's context; NavigateCommand and OnSelect here read this
        /// one.
        /// </summary>
        internal IGraphNodeContext context;

        public override long Id => nodeId;

        public override NodeLabel Label => label;

        public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.Link> Link => link;

        public string Name => name.IsSome ? name.Value : null;

        public int? StepNumber => ValueOption.ToNullable(stepNumber);

        public override bool IsEventPublisher => isPublisher;

        /// <summary>
        /// Matches the node's name, or the label's name when the node has none.
        /// </summary>
        public override bool NodeMatches(string text, StringComparison comparison) =>
            (name.IsSome ? name.Value : label.ToString()).Contains(text, comparison);

        public int? StepTotal {
            get {
                // Maps the option through one call of the function, so a missing total stays
                // missing and becomes null.
                return ValueOption.ToNullable(ValueOption.Map(FuncConvert.FromFunc<FSharpFunc<Unit, int>, int>(f => f.Invoke(null)), this.stepTotal));
            }
        }
        public override bool? IsFirstStep {
            get {
                var _n = this.stepNumber;
                FSharpValueOption<bool> result;
                // Example: step 1 gives true, step 3 gives false, and no step number gives null.
                if (_n.IsNone)
                {
                    result = FSharpValueOption<bool>.ValueNone;
                }
                else if (_n.Value == 1)
                {
                    result = FSharpValueOption<bool>.NewValueSome(true);
                }
                else
                {
                    result = FSharpValueOption<bool>.NewValueSome(false);
                }
                return ValueOption.ToNullable(result);
            }
        }
        public override bool? IsLastStep {
            get {
                var _n = this.stepNumber;
                var _t = this.stepTotal;
                FSharpValueOption<bool> result;
                // Both values must be present. Example: step 4 with a total function that returns
                // 4 gives true, step 2 of 4 gives false, and a missing number or total gives null.
                if (_n.IsSome && _t.IsSome)
                {
                    var _t_ = _t.Value;
                    var _n_ = _n.Value;
                    result = FSharpValueOption<bool>.NewValueSome(_n_ == _t_.Invoke(null));
                }
                else
                {
                    result = FSharpValueOption<bool>.ValueNone;
                }
                return ValueOption.ToNullable(result);
            }
        }
        public bool? CanCodeTrigger {
            get {
                // For a dispatch node the inner isDispatch test repeats IsDispatch, so the result
                // is simply "not recurring"; a node that is not a dispatch gives null.
                if (this.IsDispatch)
                {
                    return NodeLabelClassification.isDispatch(this.label) && !NodeLabelClassification.isRecurring(this.label);
                }
                return null;
            }
        }
        public bool? CanUserTrigger {
            get {
                if (this.IsDispatch)
                {
                    // This is the mirror of CanCodeTrigger: a recurring dispatch node can be
                    // triggered by the user but not by code, and a non-recurring one the reverse.
                    return NodeLabelClassification.isRecurring(this.label);
                }
                return null;
            }
        }

        public override ICommand NavigateCommand {
            get {
                var maybeLink = this.link;
                if (maybeLink.IsNone)
                {
                    // With no link the command is null, so a bound control has nothing to run.
                    return null;
                }
                global::Vallavan.Semantics.SemanticAnalysis.Link link = maybeLink.Value;
                return FuncCommand.New(FuncConvert.FromAction<object>(delegate (object _) {
                    // Uses the same options as OnSelect: ReloadPolicy.Load and
                    // NavigationErrorPolicy.Dialog.
                    var opts = new NavigatorOptions(link, null, ReloadPolicy.Load, NavigationErrorPolicy.Dialog);
                    context.Workspace.Navigator.GoTo(opts);
                }));
            }
        }
        public int? LocalKey {
            get {
                // This is null when there is no link or when the link has no local key.
                return ValueOption.ToNullable(ValueOption.Bind(FuncConvert.FromFunc<global::Vallavan.Semantics.SemanticAnalysis.Link, FSharpValueOption<int>>((link) => link.LocalKey), this.link));
            }
        }
        /// <summary>
        /// Selecting the node navigates at once, with the same options as NavigateCommand; a node
        /// without a link does nothing.
        /// </summary>
        public override void OnSelect() {
            var maybeLink = this.link;
            if (maybeLink.IsNone)
            {
                return;
            }
            global::Vallavan.Semantics.SemanticAnalysis.Link link = maybeLink.Value;
            context.Workspace.Navigator.GoTo(
                new NavigatorOptions(link, null, ReloadPolicy.Load, NavigationErrorPolicy.Dialog));
        }
    }
}
