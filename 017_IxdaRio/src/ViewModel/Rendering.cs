using System.Windows.Controls;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Semantics;
using Vallavan.Syntax;

namespace IxdaRio.ViewModel;

/// <summary>
/// Small UI pieces shared by the declaration view models.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class Rendering
{
    public static TextBlock createTextBlock(string text)
    {
        var textBlock = new TextBlock();
        textBlock.Text = text;
        return textBlock;
    }

    /// <summary>
    /// Each level of the declaration hierarchy keeps its own context field; all of them get the
    /// node's context, and the node type that OutlineNodeType starts from is set.
    /// </summary>
    internal static void BindDeclaration(DeclarationLinkableViewModel vm, ProjectionContextViewModel context, OutlineNodeTypes nodeType)
    {
        ((ObjectElementViewModel)vm).context = context;
        ((DeclarationViewModel)vm).context = context;
        vm.context = context;
        vm.defaultNodeType = nodeType;
        // Members of ObjectElementViewModel check this to tell a constructed node.
        ((ObjectElementViewModel)vm).initState = 1;
    }

    /// <summary>
    /// Fills the fields the page action base class reads (reference, name, flags, moves and the
    /// header showing the action's name).
    /// </summary>
    internal static void BindPageAction(BasePageActionViewModel vm, ProjectionContextViewModel context, OutlineNodeTypes nodeType, SemanticAnalysis.DeclarationReference globalDeclRef, Identifier identifier, bool enabled, ObsoleteState obsoleteState)
    {
        BindDeclaration(vm, context, nodeType);
        vm.globalDeclRef = globalDeclRef;
        vm.identifier = identifier;
        vm.enabled = enabled;
        vm.obsoleteState = obsoleteState;
        vm.appliedMoves = new System.Collections.Generic.List<AppliedMoveActionChangeViewModel>();
        vm.headerUI = new LazyCache<TextBlock>(FuncConvert.FromFunc<TextBlock>(() => createTextBlock(vm.Name)));
    }

    /// <summary>
    /// Fills the fields the page control base class reads (reference, name, moves and the header
    /// showing the control's name).
    /// </summary>
    internal static void BindPageControl(PageControlViewModel vm, ProjectionContextViewModel context, OutlineNodeTypes nodeType, SemanticAnalysis.DeclarationReference globalDeclRef, Identifier identifier)
    {
        BindDeclaration(vm, context, nodeType);
        vm.globalDeclRef = globalDeclRef;
        vm.identifier = identifier;
        vm.appliedMoves = new System.Collections.Generic.List<AppliedMoveControlChangeViewModel>();
        vm.headerUI = new LazyCache<TextBlock>(FuncConvert.FromFunc<TextBlock>(() => createTextBlock(vm.Name)));
    }
}
