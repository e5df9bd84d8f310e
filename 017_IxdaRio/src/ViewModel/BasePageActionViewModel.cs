/*
 * Base for page action nodes in the outline. It exposes header, declaration reference, enabled
 * flag, obsolete state and name from its fields, and keeps a list of applied move changes. Moves
 * are added one at a time with AddAppliedMove, or copied in bulk from another action with
 * CloneAppliedMoves, which the page action subclasses call when cloning. AppliedMoves hands out a
 * read-only view rather than the list itself.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Vallavan.Syntax;
using Vallavan.Semantics;

namespace IxdaRio.ViewModel;

[Serializable]
[global::Microsoft.FSharp.Core.AbstractClassAttribute()]
[global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
public abstract class BasePageActionViewModel : DeclarationLinkableViewModel
{

    internal ObsoleteState obsoleteState;

    internal Identifier identifier;

    internal SemanticAnalysis.DeclarationReference globalDeclRef;

    internal bool enabled;

    internal List<AppliedMoveActionChangeViewModel> appliedMoves;

    internal Vallavan.Basis.LazyCache<TextBlock> headerUI;

    public TextBlock HeaderUI
    {
        get
        {
            return this.headerUI.Value;
        }
    }

    public override global::Microsoft.FSharp.Core.FSharpOption<SemanticAnalysis.DeclarationReference> DeclarationReference
    {
        get
        {
            // Always Some, wrapping whatever globalDeclRef holds.
            return global::Microsoft.FSharp.Core.FSharpOption<SemanticAnalysis.DeclarationReference>.Some(this.globalDeclRef);
        }
    }

    public override bool IsDeclarationEnabled
    {
        get
        {
            return this.enabled;
        }
    }

    public override ObsoleteState ObsoleteState
    {
        get
        {
            return this.obsoleteState;
        }
    }

    public string Name
    {
        get
        {
            return this.identifier.Name;
        }
    }

    public ReadOnlyCollection<AppliedMoveActionChangeViewModel> AppliedMoves
    {
        get
        {
            // Each call returns a new wrapper over the live list. Callers cannot add through it,
            // but moves added later still show up in it.
            return new ReadOnlyCollection<AppliedMoveActionChangeViewModel>(appliedMoves);
        }
    }

    public void AddAppliedMove(AppliedMoveActionChangeViewModel move)
    {
        // Duplicates are not filtered, so adding the same move twice lists it twice.
        appliedMoves.Add(move);
    }

    public void CloneAppliedMoves(BasePageActionViewModel source)
    {
        ReadOnlyCollection<AppliedMoveActionChangeViewModel> appliedMoves = source.AppliedMoves;
        global::Microsoft.FSharp.Core.FSharpFunc<AppliedMoveActionChangeViewModel, global::Microsoft.FSharp.Core.Unit> vallavanFunc = new CloneAppliedMoveAction(this);
        // Each move of the source is appended to this action's list in source order; the move
        // objects themselves are shared between both actions.
        global::Microsoft.FSharp.Collections.SeqModule.Iterate<AppliedMoveActionChangeViewModel>(vallavanFunc, appliedMoves);
    }
}

/// <summary>
/// Gives an applied move of the source action to the cloned action as well.
/// </summary>
[System.Serializable]
internal sealed class CloneAppliedMoveAction : global::Microsoft.FSharp.Core.FSharpFunc<AppliedMoveActionChangeViewModel, global::Microsoft.FSharp.Core.Unit>
{
    internal readonly BasePageActionViewModel target;

    internal CloneAppliedMoveAction(BasePageActionViewModel target) => this.target = target;

    public override global::Microsoft.FSharp.Core.Unit Invoke(AppliedMoveActionChangeViewModel move)
    {
        target.AddAppliedMove(move);
        // F# unit is represented as null, so this is the normal result of the function.
        return null;
    }
}
