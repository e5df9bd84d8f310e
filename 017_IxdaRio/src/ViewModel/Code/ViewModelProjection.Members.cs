/*
 * Projects index nodes for parameters, variables, procedures and triggers into navigable view
 * models. Each projector narrows the context to the node's own context, builds a local link from
 * the node's identifier, globalizes it, registers the new view model under that global link with
 * context.fgd and wraps the link in a DeclarationLinkViewModel. Procedures and triggers then add
 * annotations, parameters, variables and body code lines in that order, and call Snapshot last.
 * Triggers are built through two closures that share FillTrigger and do their work only when
 * invoked.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Semantics;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel;

public static partial class ViewModelProjection
{
    /// <summary>
    /// Forwards to ProjectProperty unchanged and adds no behavior of its own.
    /// </summary>
    public static PropertyViewModel createPropertyViewModel(ProjectionContextViewModel context, PropertyIndexNode<NodePath> node, SyntaxView syntaxView) =>
        ProjectProperty(context, node, syntaxView);

    public static TriggerViewModel createTriggerViewModel(ProjectionContextViewModel context, TriggerIndexNode<NodePath> node) =>
        ProjectTrigger(context, node);

    /// <summary>Tool tip of a text constant row: the whole text, every line.</summary>
    internal static string TextConstToolTip(string v) => v;

    /// <summary>The type of a declaration as a view model owned by the declaration's link.</summary>
    static TypeDefinitionViewModel TypeOf(ProjectionContextViewModel context, TypeDefinitionIndexNode<NodePath> type, Link ownerLink) =>
        new TypeDefinitionViewModel(context.TryWithNodePath(type.Context), type, ownerLink);

    /// <summary>
    /// Globalizes the local link, registers the view model under the global result and returns that
    /// link, so callers wrap the same link they registered in a DeclarationLinkViewModel.
    /// </summary>
    static Link Register(ProjectionContextViewModel context, Link local, Vallavan.Controls.ITreeNode viewModel)
    {
        var link = context.Globalize(local);
        context.fgd.RegisterLink(link, viewModel);
        return link;
    }

    public static ParameterViewModel ProjectParameter(ProjectionContextViewModel context, ParameterIndexNode<NodePath> node)
    {
        // Narrows the context to the node's own context, reached through IIndexNode<NodePath>, and
        // every view model below receives this narrowed context.
        var context2 = context.TryWithNodePath(((IIndexNode<NodePath>)node).Context);
        var local = Link.NewParameterLink(node.Identifier);
        // The type view model is owned by the globalized parameter link, so it is created before
        // the parameter is registered; Register below globalizes the same local link again.
        var result = new ParameterViewModel(context2, node.Identifier, TypeOf(context2, node.TypeNode, context2.Globalize(local)), node.ParameterEvaluation);
        // Link is assigned after construction because Register needs the finished view model in
        // order to record it.
        result.Link = new DeclarationLinkViewModel(context2, Register(context2, local, result));
        return result;
    }

    public static VariableViewModel ProjectVariable(ProjectionContextViewModel context, VariableIndexNode<NodePath> node)
    {
        var context2 = context.TryWithNodePath(((IIndexNode<NodePath>)node).Context);
        var local = Link.NewVariableLink(node.Identifier);
        var result = new VariableViewModel(context2, node.Identifier, TypeOf(context2, node.TypeNode, context2.Globalize(local)), node.VariableScope);
        result.Link = new DeclarationLinkViewModel(context2, Register(context2, local, result));
        return result;
    }

    /// <summary>
    /// A procedure with its annotations, parameters, local variables and body code lines; the
    /// source range spans the header and body positions.
    /// </summary>
    public static ProcedureViewModel ProjectProcedure(ProjectionContextViewModel context, ProcedureIndexNode<NodePath> node)
    {
        var context2 = context.TryWithNodePath(((IIndexNode<NodePath>)node).Context);
        var local = Link.NewProcedureLink(node.Identifier, FSharpValueOption<Identifier>.ValueNone);
        var globalLink = context2.Globalize(local);
        var header = node.Header;
        // A null TryTypeDefinition is F# None, meaning no return type; otherwise the type is owned
        // by the procedure's global link.
        var returnType = node.TryTypeDefinition == null ? null : FSharpOption<TypeDefinitionViewModel>.Some(TypeOf(context2, node.TryTypeDefinition.Value, globalLink));
        // Only a named return yields an identifier, taken from the NamedReturn item; an unnamed
        // return or no return leaves returnId as None.
        var returnId = header.Item5 is { Value: ReturnType.NamedReturn named } ? FSharpOption<Identifier>.Some(named.Item.Item1) : null;
        var positions = node.Positions;
        // Without positions the range is just the identifier's span; otherwise it runs from the
        // first position's start to the last one's stop, so positions 10–40 and 55–120 give
        // 10–120.
        var range = positions.IsDefaultOrEmpty
            ? new Vallavan.Basis.Text.StringRange(node.Identifier.Position.StartIndex, node.Identifier.Position.StopIndex)
            : new Vallavan.Basis.Text.StringRange(positions[0].StartIndex, positions[positions.Length - 1].StopIndex);
        // A procedure marked [Obsolete] is pending removal.
        var obsoleteState = System.Linq.Enumerable.Any(node.Annotations, a => string.Equals(a.Annotation.Identifier.Name, "Obsolete", StringComparison.OrdinalIgnoreCase))
            ? ObsoleteState.Pending : ObsoleteState.No;
        var result = new ProcedureViewModel(context2, node.Identifier.Name, returnId, returnType, node.Scope, header, range, obsoleteState);
        // Registration happens before the children are added and uses the same global link that
        // owns the return type.
        context2.fgd.RegisterLink(globalLink, result);
        result.Link = new DeclarationLinkViewModel(context2, globalLink);
        foreach (var annotation in node.Annotations)
            result.AddAnnotation(ProjectAnnotation(context2, annotation));
        foreach (var parameter in node.Parameters)
            result.AddParameter(ProjectParameter(context2, parameter));
        foreach (var variable in node.Variables)
            result.AddVariable(ProjectVariable(context2, variable));
        // Only a ProcedureDefinition whose body item is present produces code lines, so a
        // procedure without a body gets none; the lines are numbered within the procedure.
        if (node.Node is { Value: ProcedureDeclaration.ProcedureDefinition definition } && definition.Item.Item2 is { Value: var body })
        {
            foreach (var line in GenerateBodyCodeLines(context2, body.Item1, body.Item2, body.Item3, context2.NodePath, true, 0))
                result.AddCodeLine(ProjectCodeLine(context2, line, true));
        }
        // Snapshot comes last, after every annotation, parameter, variable and code line has been
        // added.
        result.Snapshot();
        return result;
    }

    /// <summary>A trigger of any container; the shared part of ProjectTrigger and ProjectObjectTrigger.</summary>
    static T FillTrigger<T>(T result, ProjectionContextViewModel context, TriggerIndexNode<NodePath> node, Link globalLink) where T : TriggerViewModel
    {
        // The calling closure creates the view model and its global link; this method registers it
        // and fills the children in the same order as ProjectProcedure, and T keeps the caller's
        // concrete type in the return.
        context.fgd.RegisterLink(globalLink, result);
        result.Link = new DeclarationLinkViewModel(context, globalLink);
        foreach (var annotation in node.Annotations)
            result.AddAnnotation(ProjectAnnotation(context, annotation));
        foreach (var parameter in node.Parameters)
            result.AddParameter(ProjectParameter(context, parameter));
        foreach (var variable in node.Variables)
            result.AddVariable(ProjectVariable(context, variable));
        // A trigger node without syntax gets no code lines, but it still has its annotations,
        // parameters and variables.
        if (node.Node is { Value: var trigger })
        {
            var body = trigger.Body;
            foreach (var line in GenerateBodyCodeLines(context, body.Item1, body.Item2, body.Item3, context.NodePath, true, 0))
                result.AddCodeLine(ProjectCodeLine(context, line, true));
        }
        result.Snapshot();
        return result;
    }

    /// <summary>
    /// Returns F# None (null) when the trigger declares no return type; otherwise the type is owned
    /// by the trigger's global link.
    /// </summary>
    static FSharpOption<TypeDefinitionViewModel> TriggerReturnType(ProjectionContextViewModel context, TriggerIndexNode<NodePath> node, Link globalLink) =>
        node.ReturnType == null ? null : FSharpOption<TypeDefinitionViewModel>.Some(TypeOf(context, node.ReturnType.Value.TypeNode, globalLink));

    /// <summary>
    /// Defers the projection of a trigger: the node and context are captured now and nothing is
    /// built until Invoke, which builds and registers a new TriggerViewModel on each call.
    /// </summary>
    internal sealed class ProjectTriggerClosure : FSharpFunc<Unit, TriggerViewModel>
    {
        internal readonly TriggerIndexNode<NodePath> node;
        internal readonly ProjectionContextViewModel context;

        internal ProjectTriggerClosure(TriggerIndexNode<NodePath> node, ProjectionContextViewModel context)
        {
            this.node = node;
            this.context = context;
        }

        public override TriggerViewModel Invoke(Unit unitVar0)
        {
            var globalLink = context.Globalize(Link.NewTriggerLink(node.Identifier, FSharpValueOption<Identifier>.ValueNone));
            return FillTrigger(new TriggerViewModel(context, node.Header, TriggerReturnType(context, node, globalLink)), context, node, globalLink);
        }
    }

    /// <summary>
    /// Works the same way as ProjectTriggerClosure, but its Invoke builds an
    /// ObjectTriggerViewModel.
    /// </summary>
    internal sealed class ProjectObjectTriggerClosure : FSharpFunc<Unit, ObjectTriggerViewModel>
    {
        internal readonly TriggerIndexNode<NodePath> node;
        internal readonly ProjectionContextViewModel context;

        internal ProjectObjectTriggerClosure(TriggerIndexNode<NodePath> node, ProjectionContextViewModel context)
        {
            this.node = node;
            this.context = context;
        }

        public override ObjectTriggerViewModel Invoke(Unit unitVar0)
        {
            var globalLink = context.Globalize(Link.NewTriggerLink(node.Identifier, FSharpValueOption<Identifier>.ValueNone));
            return FillTrigger(new ObjectTriggerViewModel(context, node.Header, TriggerReturnType(context, node, globalLink)), context, node, globalLink);
        }
    }
}
