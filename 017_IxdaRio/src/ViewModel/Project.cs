/*
 * Wraps parsed trigger, event, annotation and parameter declarations in view-model objects that
 * feed an outline and a WPF visual tree. Most constructors store the syntax node and a projection
 * context, then register the object through Rendering.BindDeclaration under an outline node type,
 * and Outline brackets any children between a start and stop call on the writer. Every UIClone
 * rebuilds its object from the same syntax data, under a replacement context when one is given,
 * and copies Link onto the result. The object trigger also builds search commands from a
 * declaration reference qualified by the object it is defined in. The event view model collects
 * annotations and parameters added after construction and rebuilds its children lazily.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.License;
using Vallavan.Syntax;
using Vallavan.Workspace;
using SemanticAnalysis = Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel
{
    /// <summary>
    /// View model for a trigger declared in an object; it keeps its own copies of the constructor
    /// arguments so it can build search commands and clones.
    /// </summary>
    public sealed class ObjectTriggerViewModel : TriggerViewModel
    {
        internal readonly FSharpOption<TypeDefinitionViewModel> returnTypeOpt;
        internal readonly TriggerHeader header;
        internal readonly ProjectionContextViewModel context;
        internal readonly Identifier id;
        /// <summary>
        /// Stays None (null) unless the header's return type is a named return; the find-return
        /// commands depend on this.
        /// </summary>
        internal readonly FSharpOption<Identifier> returnIdOpt;

        public ObjectTriggerViewModel(ProjectionContextViewModel context, TriggerHeader header, FSharpOption<TypeDefinitionViewModel> returnTypeOpt)
            : base(context, header, returnTypeOpt)
        {
            this.context = context;
            this.header = header;
            this.returnTypeOpt = returnTypeOpt;
            id = header.Identifier;
            // Only a named return gives an identifier to search for.
            returnIdOpt = header.ReturnType != null && header.ReturnType.Value is ReturnType.NamedReturn namedReturn
                ? FSharpOption<Identifier>.Some(namedReturn.Item.Item1)
                : null;
        }

        /// <summary>
        /// Recomputed on every get: the trigger type is derived from the identifier's name, and the
        /// reference is globalized with the defining module and object so searches resolve it
        /// inside that object.
        /// </summary>
        public override FSharpOption<SemanticAnalysis.DeclarationReference> DeclarationReference
        {
            get
            {
                var t = SemanticAnalysis.TriggerType.OfName(id.Name);
                var reference = SemanticAnalysis.DeclarationReference.NewTriggerDeclarationReference(t, id);
                return FSharpOption<SemanticAnalysis.DeclarationReference>.Some(reference.Globalize(context.DefinedInObject.Module, context.DefinedInObject.Object));
            }
        }

        /// <summary>
        /// Scopes the search to the object the trigger is defined in; the fourth argument is left
        /// as None.
        /// </summary>
        public FeatureCommand CreateSearchCommand(PrismFeature feature)
        {
            return DefaultSearchCommand(
                feature,
                DeclarationReference,
                FSharpOption<QualifiedObjectReference>.Some(context.DefinedInObject),
                null);
        }

        /// <summary>
        /// When the trigger has no named return, the reference passed on stays None.
        /// </summary>
        public FeatureCommand CreateFindReturnSearchCommand(PrismFeature feature)
        {
            FSharpOption<SemanticAnalysis.DeclarationReference> returnReference = null;
            if (returnIdOpt != null)
            {
                // Assumes a named return always comes with a return type view model; if
                // returnTypeOpt were None here, .Value would be read on null and throw.
                var typedId = new TypedIdentifier(returnIdOpt.Value, returnTypeOpt.Value.TypeDefinition);
                // The return declaration is wrapped as an external reference of the defining
                // object, so the reference is qualified by that object.
                returnReference = FSharpOption<SemanticAnalysis.DeclarationReference>.Some(
                    SemanticAnalysis.DeclarationReference.NewExternalReference(
                        context.DefinedInObject,
                        SemanticAnalysis.DeclarationReference.NewReturnDeclarationReference(typedId)));
            }

            // No object scope is passed, and the supplied predicate returns Enabled for any
            // argument, so the command reports itself enabled even when the return reference is
            // None.
            return DefaultSearchCommand(
                feature,
                returnReference,
                null,
                FSharpOption<FSharpFunc<object, CommandArgumentStatus>>.Some(
                    FuncConvert.FromFunc<object, CommandArgumentStatus>(o => CommandArgumentStatus.Enabled)));
        }

        /// <summary>
        /// Each of these getters builds a new FeatureCommand on every access; they differ only in
        /// the feature passed.
        /// </summary>
        public override FeatureCommand FindUsagesCommand => CreateSearchCommand(PrismFeature.FindTriggerUsages);
        public FeatureCommand FindFlowsToCommand => CreateSearchCommand(PrismFeature.FindFlowsToTrigger);
        public FeatureCommand FindFlowsFromCommand => CreateSearchCommand(PrismFeature.FindFlowsFromTrigger);
        public FeatureCommand FindReturnUsagesCommand => CreateFindReturnSearchCommand(PrismFeature.FindReturnUsages);
        public FeatureCommand FindReturnFlowsToCommand => CreateFindReturnSearchCommand(PrismFeature.FindFlowsToReturn);

        /// <summary>
        /// The header is shared with the clone, while the return type view model is cloned with the
        /// same replaceContextOpt so its context matches the new trigger's.
        /// </summary>
        public override DeclarationViewModel UIClone([OptionalArgument] FSharpOption<ProjectionContextViewModel> replaceContextOpt)
        {
            var newContext = replaceContextOpt != null ? replaceContextOpt.Value : context;
            var clonedReturnType = returnTypeOpt != null
                ? FSharpOption<TypeDefinitionViewModel>.Some(returnTypeOpt.Value.UIClone(replaceContextOpt))
                : null;
            var clone = new ObjectTriggerViewModel(newContext, header, clonedReturnType);
            clone.Link = Link;
            return clone;
        }
    }

    /// <summary>
    /// View model for a database trigger event; the owner reference and optional field are not used
    /// here, only passed unchanged to clones.
    /// </summary>
    public sealed class DatabaseTriggerEventViewModel : DeclarationLinkableViewModel
    {
        internal readonly SemanticAnalysis.DeclarationReference ownerDeclRef;
        internal readonly FSharpOption<Identifier> fieldOpt;
        internal readonly DatabaseTriggerEvent @event;
        internal readonly ProjectionContextViewModel context;

        public DatabaseTriggerEventViewModel(ProjectionContextViewModel context, DatabaseTriggerEvent @event, SemanticAnalysis.DeclarationReference ownerDeclRef, FSharpOption<Identifier> fieldOpt)
        {
            this.context = context;
            this.@event = @event;
            this.ownerDeclRef = ownerDeclRef;
            this.fieldOpt = fieldOpt;
            // Registers under the TriggerEvent node type, the same type the page trigger event
            // uses.
            Rendering.BindDeclaration(this, context, OutlineNodeTypes.TriggerEvent);
        }

        /// <summary>
        /// Trigger events have no child declarations, so the node is opened and closed at once.
        /// </summary>
        public override void Outline(OutlineWriter writer)
        {
            // Trigger events have no child declarations, so the node is opened and closed at once.
            writer.StartWriteOutline(context, OutlineNodeType, this);
            writer.StopWriteOutline();
        }

        public override DeclarationViewModel UIClone([OptionalArgument] FSharpOption<ProjectionContextViewModel> replaceContextOpt)
        {
            var newContext = replaceContextOpt != null ? replaceContextOpt.Value : context;
            var clone = new DatabaseTriggerEventViewModel(newContext, @event, ownerDeclRef, fieldOpt);
            clone.Link = Link;
            return clone;
        }

        /// <summary>
        /// Each access builds a new LazyViewModel over a new Lazy, so the path is computed only
        /// when that wrapper is forced and is not shared between accesses.
        /// </summary>
        public LazyViewModel VisualNodePath =>
            new LazyViewModel(new Lazy<object>(() => CreateVisualNodePath()));
    }

    /// <summary>
    /// Same shape as the database trigger event view model, but holding a page trigger event.
    /// </summary>
    public sealed class PageTriggerEventViewModel : DeclarationLinkableViewModel
    {
        internal readonly SemanticAnalysis.DeclarationReference ownerDeclRef;
        internal readonly FSharpOption<Identifier> fieldOpt;
        internal readonly PageTriggerEvent @event;
        internal readonly ProjectionContextViewModel context;

        public PageTriggerEventViewModel(ProjectionContextViewModel context, PageTriggerEvent @event, SemanticAnalysis.DeclarationReference ownerDeclRef, FSharpOption<Identifier> fieldOpt)
        {
            this.context = context;
            this.@event = @event;
            this.ownerDeclRef = ownerDeclRef;
            this.fieldOpt = fieldOpt;
            Rendering.BindDeclaration(this, context, OutlineNodeTypes.TriggerEvent);
        }

        public override void Outline(OutlineWriter writer)
        {
            // Trigger events have no child declarations, so the node is opened and closed at once.
            writer.StartWriteOutline(context, OutlineNodeType, this);
            writer.StopWriteOutline();
        }

        public override DeclarationViewModel UIClone([OptionalArgument] FSharpOption<ProjectionContextViewModel> replaceContextOpt)
        {
            var newContext = replaceContextOpt != null ? replaceContextOpt.Value : context;
            var clone = new PageTriggerEventViewModel(newContext, @event, ownerDeclRef, fieldOpt);
            clone.Link = Link;
            return clone;
        }

        /// <summary>
        /// As with the database event, every access wraps a fresh Lazy, so repeated reads recompute
        /// the path.
        /// </summary>
        public LazyViewModel VisualNodePath =>
            new LazyViewModel(new Lazy<object>(() => CreateVisualNodePath()));
    }

    /// <summary>
    /// View model for an event declaration; its annotations and parameters are not taken from the
    /// header but added afterwards through AddAnnotation and AddParameter.
    /// </summary>
    public sealed class EventViewModel : DeclarationLinkableViewModel
    {
        internal readonly string name;
        internal readonly Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>> header;
        internal readonly ProjectionContextViewModel context;
        internal readonly List<AnnotationViewModel> annotations = new List<AnnotationViewModel>();
        internal readonly List<ParameterViewModel> parameters = new List<ParameterViewModel>();
        /// <summary>
        /// False until the first Snapshot and reset by each Add call, so Snapshot knows whether its
        /// children are stale.
        /// </summary>
        private bool cached;

        public EventViewModel(ProjectionContextViewModel context, string name, Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>> header)
        {
            this.context = context;
            this.name = name;
            this.header = header;
            Rendering.BindDeclaration(this, context, OutlineNodeTypes.Event);
        }

        public override void Outline(OutlineWriter writer)
        {
            // Annotations are written before parameters, both nested inside this event's node.
            writer.StartWriteOutline(context, OutlineNodeType, this);
            this.WriteItemsOutline(writer, annotations);
            this.WriteItemsOutline(writer, parameters);
            writer.StopWriteOutline();
        }

        /// <summary>
        /// Invalidates the snapshot, so the next Snapshot rebuilds the children with this item
        /// included.
        /// </summary>
        public void AddAnnotation(AnnotationViewModel item)
        {
            annotations.Add(item);
            cached = false;
        }

        public void AddParameter(ParameterViewModel item)
        {
            parameters.Add(item);
            cached = false;
        }

        /// <summary>
        /// Rebuilds the children only when an annotation or parameter was added since the last
        /// rebuild.
        /// </summary>
        public void Snapshot()
        {
            if (!cached)
            {
                // Existing children are cleared first so items from an earlier snapshot are not
                // written twice.
                ClearChildren();
                WriteDeclarations(annotations);
                WriteDeclarations(parameters);
                cached = true;
            }
        }

        /// <summary>
        /// The clone starts with empty annotation and parameter lists and an unset cached flag;
        /// items added to this instance are not carried over.
        /// </summary>
        public override DeclarationViewModel UIClone([OptionalArgument] FSharpOption<ProjectionContextViewModel> replaceContextOpt)
        {
            var newContext = replaceContextOpt != null ? replaceContextOpt.Value : context;
            var clone = new EventViewModel(newContext, name, header);
            clone.Link = Link;
            return clone;
        }
    }

    /// <summary>
    /// View model for a single annotation, which can render itself as a UI element.
    /// </summary>
    public sealed class AnnotationViewModel : DeclarationLinkableViewModel
    {
        internal readonly ProjectionContextViewModel context;
        internal readonly Annotation annotation;
        internal readonly Vallavan.Basis.LazyCache<UIElement> cache;

        public AnnotationViewModel(ProjectionContextViewModel context, Annotation annotation)
        {
            this.context = context;
            this.annotation = annotation;
            Rendering.BindDeclaration(this, context, OutlineNodeTypes.Annotation);
            // The UI element is built on the first read of UI and then reused through the cache.
            cache = new Vallavan.Basis.LazyCache<UIElement>(FuncConvert.FromFunc<UIElement>(() =>
            {
                // Comment annotations become a fixed-width (200) yellow text block that wraps and
                // trims with an ellipsis; any other annotation becomes a plain text block naming
                // it as unsupported.
                var comment = this.annotation.TryAsComment;
                if (comment != null)
                {
                    var textBlock = new TextBlock();
                    textBlock.Text = comment.Value.CommentText;
                    textBlock.Padding = new Thickness(5.0);
                    textBlock.Margin = new Thickness(2.0);
                    textBlock.Width = 200.0;
                    textBlock.TextTrimming = TextTrimming.CharacterEllipsis;
                    textBlock.TextWrapping = TextWrapping.Wrap;
                    textBlock.Background = Brushes.LightYellow;
                    textBlock.Foreground = Brushes.CornflowerBlue;
                    return textBlock;
                }
                else
                {
                    return Rendering.createTextBlock($"Unsupported annotation '{this.annotation}'");
                }
            }));
        }

        public override DeclarationViewModel UIClone([OptionalArgument] FSharpOption<ProjectionContextViewModel> replaceContextOpt)
        {
            var newContext = replaceContextOpt != null ? replaceContextOpt.Value : context;
            // The clone builds its own cache, so its UI element is created anew rather than
            // shared.
            var clone = new AnnotationViewModel(newContext, annotation);
            clone.Link = Link;
            return clone;
        }

        public override void Outline(OutlineWriter writer)
        {
            writer.StartWriteOutline(context, OutlineNodeType, this);
            writer.StopWriteOutline();
        }

        /// <summary>
        /// True when any of the integration-event, business-event or external-business-event
        /// patterns matches the annotation.
        /// </summary>
        public bool IsEventPublisher => Vallavan.Syntax.AnnotationActivePatterns.TryAsIntegrationEvent(annotation) != null || Vallavan.Syntax.AnnotationActivePatterns.TryAsBusinessEvent(annotation) != null || Vallavan.Syntax.AnnotationActivePatterns.TryAsExternalBusinessEvent(annotation) != null;
        /// <summary>
        /// Compared case-insensitively, so an annotation named "eventsubscriber" also counts as a
        /// subscriber.
        /// </summary>
        public bool IsEventSubscriber => string.Equals(annotation.Identifier.Name, "EventSubscriber", StringComparison.OrdinalIgnoreCase);
        public Annotation Annotation => annotation;
        public UIElement UI => cache.Value;
    }

    /// <summary>
    /// View model for one parameter: its identifier, its type view model and how it is evaluated.
    /// </summary>
    public sealed class ParameterViewModel : DeclarationLinkableViewModel
    {
        internal readonly TypeDefinitionViewModel paramType;
        internal readonly ParameterEvaluation paramEval;
        internal readonly Identifier identifier;
        internal readonly ProjectionContextViewModel context;

        public ParameterViewModel(ProjectionContextViewModel context, Identifier identifier, TypeDefinitionViewModel paramType, ParameterEvaluation paramEval)
        {
            this.context = context;
            this.identifier = identifier;
            this.paramType = paramType;
            this.paramEval = paramEval;
            Rendering.BindDeclaration(this, context, OutlineNodeTypes.Parameter);
        }

        /// <summary>
        /// A parameter is a leaf in the outline; its type is not written as a child.
        /// </summary>
        public override void Outline(OutlineWriter writer)
        {
            // A parameter is a leaf in the outline; its type is not written as a child.
            writer.StartWriteOutline(context, OutlineNodeType, this);
            writer.StopWriteOutline();
        }

        public override DeclarationViewModel UIClone([OptionalArgument] FSharpOption<ProjectionContextViewModel> replaceContextOpt)
        {
            var newContext = replaceContextOpt != null ? replaceContextOpt.Value : context;
            // The type view model is cloned under the same replacement context, while the
            // identifier and evaluation are shared with the original.
            var clone = new ParameterViewModel(newContext, identifier, paramType.UIClone(replaceContextOpt), paramEval);
            clone.Link = Link;
            return clone;
        }

        /// <summary>
        /// Taken directly from the parameter's evaluation.
        /// </summary>
        public bool IsByReference => paramEval.IsByReference;
    }
}
