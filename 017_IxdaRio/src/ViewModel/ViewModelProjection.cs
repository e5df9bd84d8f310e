/*
 * Turns nodes from a semantic index into view models for display. Most projections share one
 * pattern: narrow the context to the node's path with TryWithNodePath, build the view model,
 * globalize a link and register it through the context's fgd, attach a DeclarationLinkViewModel,
 * add child annotations, parameters or properties, and call Snapshot last. Triggers instead go
 * through the context's projection cache, keyed by node. AddExtensionMembers pours the members of
 * every extension object into an existing object view model, and ViewObject rewraps any error
 * raised while projecting an object.
 */
using IxdaRio.ViewModel;
using System;
using System.Collections.Generic;
using Vallavan.Syntax;
using System.Collections.Immutable;
using static IxdaRio.ViewModel.CodeViewModels;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Index;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace IxdaRio.ViewModel;

[AutoOpen]
public static partial class ViewModelProjection
{
    /// <summary>
    /// Builds the display lines of a procedure body and widens the context's line-number padding to
    /// fit the highest procedure line number, so the line-number column lines up.
    /// </summary>
    public static IEnumerable<CodeLine> GenerateBodyCodeLines(
                    ProjectionContextViewModel context,
                    FSharpOption<VariableDeclarations> body_0,
                    Statement body_1,
                    ImmutableArray<Position> body_2,
                    NodePath nodePath,
                    Boolean showComments,
                    Int32 procedureOffsetLineNo)
    {
        // ProcedureBody2CodeLines takes the three body parts as one tuple, so they are packed here
        // in the same order.
        var tpl = Tuple.Create(body_0, body_1, body_2);
        // Cache keeps the produced lines, so the IsEmpty and Last checks below and the caller's
        // later enumeration do not each regenerate them.
        var codeLines = SeqModule.Cache(CodeViewModels.Container.ProcedureBody2CodeLines(
                context.fgd,
                tpl,
                nodePath,
                showComments,
                procedureOffsetLineNo));

        // An empty body leaves the padding unchanged, since Last would throw on an empty sequence.
        if (!SeqModule.IsEmpty(codeLines))
        {
            context.UpdateLineNoPadding(SeqModule.Last(codeLines).procedureLineNo.ToString().Length);
        }

        return codeLines;
    }

    /// <summary>
    /// Public entry point for projecting a whole object. Any failure comes back as a plain
    /// Exception whose message starts with "View model projection error:".
    /// </summary>
    public static ObjectViewModel ViewObject(ProjectionContextViewModel context, AlObject no)
    {
        try
        {
            return ProjectObject(context, no);
        }
        catch (Exception ex)
        {
            // A RuntimeWrappedException carries a thrown object that does not derive from
            // Exception. That object is unwrapped so the new message and inner exception describe
            // the real error.
            var wex = ex as System.Runtime.CompilerServices.RuntimeWrappedException;
            var innerEx = (wex != null) ? (Exception)wex.WrappedException : ex;
            throw new Exception($@"View model projection error: {innerEx.Message}", innerEx);
        }
    }

    /// <summary>
    /// Adds members from each extension object listed in context.fgj to one object view model. Each
    /// extension is projected in its own context, so links and node paths resolve against the
    /// extension's module and object rather than the base object's.
    /// </summary>
    internal static void AddExtensionMembers(ProjectionContextViewModel context, ObjectViewModel objectViewModel, Unit unitVar)
    {
        foreach (ExtensionObjectMetadata extensionObjectMetadata in context.fgj)
        {
            ObjectSnapshotIndexNode<NodePath> objectSnapshotIndexNode = extensionObjectMetadata.IndexNode;
            // Each extension gets a separate context built from its index node's ModuleId and its
            // Object. All projections for that extension use it.
            ProjectionContextViewModel context2 = context.WithNodePath(extensionObjectMetadata.IndexNode.ModuleId, extensionObjectMetadata.Object);

            // Member kinds are added in a fixed order: procedures, triggers, variables, fields,
            // modifications, keys, page changes, report changes, then enum values. Within an
            // extension, items appear in that order, and extensions follow the order of
            // context.fgj.
            foreach (ProcedureIndexNode<NodePath> node in objectSnapshotIndexNode.Procedures)
                objectViewModel.AddProcedure(ProjectProcedure(context2, node));

            // Triggers from extensions go through ProjectObjectTrigger, so they are cached per
            // node like any other object trigger.
            foreach (TriggerIndexNode<NodePath> node in objectSnapshotIndexNode.Triggers)
                objectViewModel.AddTrigger(ProjectObjectTrigger(context2, node));

            foreach (VariableIndexNode<NodePath> node in objectSnapshotIndexNode.Variables)
                objectViewModel.AddVariable(ProjectVariable(context2, node));

            foreach (FieldIndexNode<NodePath> node in objectSnapshotIndexNode.Fields)
                objectViewModel.AddField(ProjectField(context2, node));

            foreach (FieldModificationIndexNode<NodePath> node in objectSnapshotIndexNode.FieldModifications)
                objectViewModel.AddFieldModification(ProjectFieldModification(context2, node));

            foreach (FieldGroupIndexNode<NodePath> node in objectSnapshotIndexNode.FieldGroups)
                objectViewModel.AddFieldGroup(ProjectFieldGroup(context2, node));

            foreach (FieldGroupModificationIndexNode<NodePath> node in objectSnapshotIndexNode.FieldGroupModifications)
                objectViewModel.AddFieldGroupModification(ProjectFieldGroupModification(context2, node));

            foreach (KeyIndexNode<NodePath> node in objectSnapshotIndexNode.Keys)
                objectViewModel.AddKey(ProjectKey(context2, node));

            foreach (PageControlChangeIndexNode<NodePath> node in objectSnapshotIndexNode.ControlChanges)
                objectViewModel.AddControlChange(ProjectControlChange(context2, node));

            foreach (PageActionChangeIndexNode<NodePath> node in objectSnapshotIndexNode.ActionChanges)
                objectViewModel.AddActionChange(ProjectActionChange(context2, node));

            foreach (PageViewChangeIndexNode<NodePath> node in objectSnapshotIndexNode.PageViewChanges)
                objectViewModel.AddPageViewChange(ProjectViewChange(context2, node));

            foreach (ReportChangeIndexNode<NodePath> node in objectSnapshotIndexNode.ReportChanges)
                objectViewModel.AddReportChange(ProjectReportChange(context2, node));

            foreach (ReportLayoutIndexNode<NodePath> node in objectSnapshotIndexNode.ReportLayouts)
                objectViewModel.AddReportLayout(ProjectReportLayout(context2, node));

            foreach (ReportLabelIndexNode<NodePath> node in objectSnapshotIndexNode.ReportLabels)
                objectViewModel.AddReportLabel(ProjectReportLabel(context2, node));

            foreach (EnumValueIndexNode<NodePath> node in objectSnapshotIndexNode.EnumValues)
                objectViewModel.AddEnumValue(ProjectEnumValue(context2, node));
        }
    }

    /// <summary>
    /// Projects an event declaration with its annotations and parameters. The link is registered
    /// before the children are added, and Snapshot runs only after all of them have been added.
    /// </summary>
    public static EventViewModel ProjectEvent(ProjectionContextViewModel context, EventIndexNode<NodePath> node)
    {
        ProjectionContextViewModel projectionContextViewModel = context.TryWithNodePath(node.Context);
        string name = node.Identifier.Name;
        // An event link pairs the variable an event is raised on with the event; a declared event
        // (control add-in) has no variable, so its own name stands in both places.
        Link link = projectionContextViewModel.Globalize(Link.NewEventLink(node.Identifier, node.Identifier));
        EventViewModel eventViewModel = new EventViewModel(projectionContextViewModel, name, node.Header);
        projectionContextViewModel.fgd.RegisterLink(link, eventViewModel);
        eventViewModel.Link = new DeclarationLinkViewModel(projectionContextViewModel, link);
        FSharpList<AnnotationIndexNode<NodePath>> annotations = node.Annotations;
        // The loop walks the F# list by hand. On each pass it takes the current head, then moves
        // to the tail. The empty list has a null TailOrNull, so a list of two items runs the body
        // twice and an empty list runs it zero times.
        FSharpList<AnnotationIndexNode<NodePath>> list = annotations.TailOrNull;
        while (list != null)
        {
            AnnotationIndexNode<NodePath> node2 = annotations.HeadOrDefault;
            eventViewModel.AddAnnotation(ProjectAnnotation(projectionContextViewModel, node2));
            annotations = list;
            list = annotations.TailOrNull;
        }
        FSharpList<ParameterIndexNode<NodePath>> parameters = node.Parameters;
        FSharpList<ParameterIndexNode<NodePath>> list2 = parameters.TailOrNull;
        while (list2 != null)
        {
            ParameterIndexNode<NodePath> node3 = parameters.HeadOrDefault;
            eventViewModel.AddParameter(ProjectParameter(projectionContextViewModel, node3));
            parameters = list2;
            list2 = parameters.TailOrNull;
        }
        eventViewModel.Snapshot();
        return eventViewModel;
    }

    /// <summary>
    /// Projects a single annotation and registers a link named by the annotation's identifier,
    /// globalized in the node's own context. There are no children and no Snapshot call.
    /// </summary>
    public static AnnotationViewModel ProjectAnnotation(ProjectionContextViewModel context, AnnotationIndexNode<NodePath> node)
    {
        ProjectionContextViewModel result = context.TryWithNodePath(node.Context);
        AnnotationViewModel annotationViewModel = new AnnotationViewModel(result, node.Annotation);
        Link link = result.Globalize(Link.NewAnnotationLink(node.Annotation.Identifier));
        DeclarationLinkViewModel link2 = new DeclarationLinkViewModel(result, link);
        annotationViewModel.Link = link2;
        result.fgd.RegisterLink(link, annotationViewModel);
        return annotationViewModel;
    }

    /// <summary>
    /// Reads a key property whose value must be a boolean literal. A missing property yields
    /// propNotFoundValue, while any literal other than true or false raises an error that prints
    /// the found expression.
    /// </summary>
    internal static bool KeyBoolPropertyOrDefault(Vallavan.Index.KeyIndexNode<Vallavan.Semantics.SemanticAnalysis.NodePath> node, string name, bool propNotFoundValue)
    {
        FSharpOption<Vallavan.Syntax.Expression> fSharpOption = Vallavan.Index.IndexExtensions.FindLiteralExpressionProperty<NodePath>(node, name);
        // An F# None option is null at run time, so a null result means the key has no such
        // literal property.
        if (fSharpOption == null)
        {
            return propNotFoundValue;
        }
        FSharpOption<Expression> fSharpOption2 = fSharpOption;
        switch (fSharpOption2.Value.Tag)
        {
            case Expression.Tags.False:
                return false;
            case Expression.Tags.True:
                return true;
        }
        // Any other expression tag reaches this line, and F# failwithf-style formatting throws
        // instead of returning. For example, a numeric literal here fails with "Unexpected
        // expression: Some(...)".
        return PrintfModule.PrintFormatToStringThenFail<FSharpFunc<FSharpOption<Vallavan.Syntax.Expression>, bool>, bool>(
            new PrintfFormat<FSharpFunc<FSharpOption<Vallavan.Syntax.Expression>, bool>, Unit, string, bool>("Unexpected expression: %A"))
            .Invoke(fSharpOption);
    }

    /// <summary>
    /// Projects a table key. Its two index-maintenance flags and Enabled default to true when the
    /// property is absent.
    /// </summary>
    public static KeyViewModel ProjectKey(ProjectionContextViewModel context, KeyIndexNode<NodePath> node)
    {
        ProjectionContextViewModel context2 = context.TryWithNodePath(node.Context);
        bool maintainSQLIndex = KeyBoolPropertyOrDefault(node, "MaintainSQLIndex", true);
        bool maintainSIFTIndex = KeyBoolPropertyOrDefault(node, "MaintainSIFTIndex", true);
        ObsoleteState obsoleteState = global::Vallavan.Index.IndexExtensions.ObsoleteStateOrDefault(node);
        // TryFindBooleanProperty returns an option. The null-conditional turns None into null, and
        // the null-coalescing operator then makes the default true.
        bool enabled = global::Vallavan.Index.IndexExtensions
                          .TryFindBooleanProperty(node, "Enabled")
                          ?.Value ?? true;

        var key = new KeyViewModel(
            context2,
            node.Identifier,
            node.Fields,
            enabled,
            obsoleteState,
            maintainSQLIndex,
            maintainSIFTIndex);

        Link lnk = context2
                    .Globalize(Link.NewKeyLink(node.Identifier));

        context2.fgd.RegisterLink(lnk, key);

        key.Link = new DeclarationLinkViewModel(context2, lnk);

        var props = node.Properties;

        // Same list walk as in ProjectEvent, written as a pattern match. The loop stops when the
        // tail is null, which happens on reaching the empty list, and each property is projected
        // with the active syntax view.
        while (props.TailOrNull is FSharpList<PropertyIndexNode<NodePath>> tail)
        {
            var prop = props.HeadOrDefault;

            key.AddProperty(ProjectGeneralProperty(context2, prop, SyntaxView.Active));

            props = tail;
        }

        key.Snapshot();

        return key;
    }

    /// <summary>
    /// The context is narrowed before the cache lookup, so the closure stored for this node holds
    /// the node and the narrowed context.
    /// </summary>
    public static TriggerViewModel ProjectTrigger(ProjectionContextViewModel context, TriggerIndexNode<NodePath> node)
    {
        var context2 = context.TryWithNodePath(node.Context);

        return
            context2.GetOrAddProjectionCache<TriggerViewModel>(
                node,
                new ViewModelProjection.ProjectTriggerClosure(node, context2));
    }

    /// <summary>
    /// Same cached route as ProjectTrigger, but the result type is ObjectTriggerViewModel and a
    /// different closure builds it.
    /// </summary>
    public static ObjectTriggerViewModel ProjectObjectTrigger(ProjectionContextViewModel context, TriggerIndexNode<NodePath> node)
    {
        var context2 = context.TryWithNodePath(node.Context);

        return
            context2.GetOrAddProjectionCache<ObjectTriggerViewModel>(
                node,
                new ViewModelProjection.ProjectObjectTriggerClosure(node, context2));
    }

    /// <summary>
    /// Projects an enum value with its number and obsolete state, then registers a link named by
    /// the value's identifier.
    /// </summary>
    public static EnumValueViewModel ProjectEnumValue(ProjectionContextViewModel context, EnumValueIndexNode<NodePath> node)
    {
        ProjectionContextViewModel projectionContextViewModel = context.TryWithNodePath(node.Context);
        ObsoleteState obsoleteState = global::Vallavan.Index.IndexExtensions.ObsoleteStateOrDefault(node);
        bool hasAssignedValue = global::Vallavan.Index.IndexExtensions.TryFindBooleanProperty(node, "Enabled")?.Value ?? true;
        EnumValueViewModel enumValueViewModel = new EnumValueViewModel(projectionContextViewModel, node.Identifier, node.Number, hasAssignedValue, obsoleteState);
        EnumValueViewModel enumValueViewModel2 = enumValueViewModel;
        Link lnk = projectionContextViewModel.Globalize(Link.NewEnumValueLink(node.Identifier));
        DeclarationLinkViewModel link = new DeclarationLinkViewModel(projectionContextViewModel, lnk);
        projectionContextViewModel.fgd.RegisterLink(lnk, enumValueViewModel);
        enumValueViewModel2.Link = link;
        // Unlike the enum value itself, its properties are projected in a context taken from
        // StopInheritVisualizeExtensionImport.
        ProjectionContextViewModel context2 = projectionContextViewModel.StopInheritVisualizeExtensionImport;
        FSharpList<PropertyIndexNode<NodePath>> fSharpList = node.Properties;
        FSharpList<PropertyIndexNode<NodePath>> list = fSharpList.TailOrNull;
        while (list != null)
        {
            PropertyIndexNode<NodePath> node2 = fSharpList.HeadOrDefault;
            enumValueViewModel.AddProperty(ProjectGeneralProperty(context2, node2, SyntaxView.Active));
            fSharpList = list;
            list = fSharpList.TailOrNull;
        }
        enumValueViewModel.Snapshot();
        return enumValueViewModel;
    }

    /// <summary>
    /// Projects a .NET type declaration. The view model gets the globalized declaration reference,
    /// the identifier and the alias, then the type's properties are added before Snapshot.
    /// </summary>
    public static DotNetTypeViewModel ProjectDotNetType(ProjectionContextViewModel context, DotNetTypeIndexNode<NodePath> node)
    {
        ProjectionContextViewModel projectionContextViewModel = context.TryWithNodePath(node.Context);
        // The declaration reference is globalized against the object the type is defined in; the
        // alias is shown by the view model, the reference names the .NET type.
        DeclarationReference declarationReference = DeclarationReference.NewGlobalDotnetTypeDeclarationReference(node.Identifier).Globalize(projectionContextViewModel.DefinedInObject.Module, projectionContextViewModel.DefinedInObject.Object);
        DotNetTypeViewModel dotNetTypeViewModel = new DotNetTypeViewModel(projectionContextViewModel, declarationReference, node.Identifier, node.Alias);
        DotNetTypeViewModel dotNetTypeViewModel2 = dotNetTypeViewModel;
        ProjectionContextViewModel projectionContextViewModel2 = projectionContextViewModel;
        Identifier identifier = node.Identifier;
        // The link names the type only (the library's .NET type link has no alias slot).
        FSharpValueOption<Identifier> alias = node.Alias != null
            ? FSharpValueOption<Identifier>.NewValueSome(node.Alias.Value)
            : FSharpValueOption<Identifier>.ValueNone;
        Link lnk = projectionContextViewModel2.Globalize(Link.NewDotNetTypeLink(identifier));
        DeclarationLinkViewModel link = new DeclarationLinkViewModel(projectionContextViewModel, lnk);
        projectionContextViewModel.fgd.RegisterLink(lnk, dotNetTypeViewModel);
        dotNetTypeViewModel2.Link = link;
        FSharpList<PropertyIndexNode<NodePath>> fSharpList = node.Properties;
        FSharpList<PropertyIndexNode<NodePath>> list = fSharpList.TailOrNull;
        while (list != null)
        {
            PropertyIndexNode<NodePath> node2 = fSharpList.HeadOrDefault;
            // Properties use the narrowed context directly, not a
            // StopInheritVisualizeExtensionImport context as enum values do.
            dotNetTypeViewModel.AddProperty(ProjectGeneralProperty(projectionContextViewModel, node2, SyntaxView.Active));
            fSharpList = list;
            list = fSharpList.TailOrNull;
        }
        // Snapshot follows the last AddProperty, the same order as every other projection here.
        dotNetTypeViewModel.Snapshot();
        return dotNetTypeViewModel;
    }
}
