using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Vallavan.Syntax;
using Vallavan.Semantics;

namespace IxdaRio.ViewModel;

[Serializable]
[global::Microsoft.FSharp.Core.SealedAttribute()]
[global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
public sealed partial class PageActionSeparatorViewModel : BasePageActionViewModel
{

    internal ObsoleteState obsoleteState;

    internal Identifier identifier;

    internal SemanticAnalysis.DeclarationReference globalDeclRef;

    internal bool enabled;

    internal ProjectionContextViewModel context;

    internal List<PropertyViewModel> properties;

    internal bool cached;

    /// <summary>
    /// Copies the separator for a new projection context, or for the current one when no context is
    /// given. Properties are not passed to the clone.
    /// </summary>
    public override DeclarationViewModel UIClone([global::Microsoft.FSharp.Core.OptionalArgumentAttribute()] global::Microsoft.FSharp.Core.FSharpOption<ProjectionContextViewModel> replaceContextOpt)
    {
        PageActionSeparatorViewModel baseObj = this;
        ProjectionContextViewModel projectionContextViewModel;
        ProjectionContextViewModel obj = this.context;
        // A null option means no context was passed, so the clone keeps the separator's context.
        if (replaceContextOpt != null)
        {
            projectionContextViewModel = replaceContextOpt.Value;
        }
        else
        {
            projectionContextViewModel = obj;
        }
        ProjectionContextViewModel context = projectionContextViewModel;
        PageActionSeparatorViewModel pageActionSeparatorViewModel = new PageActionSeparatorViewModel(context, this.globalDeclRef, this.identifier, this.enabled, this.obsoleteState);
        // Applied moves are copied after construction, as they are for every other action kind.
        pageActionSeparatorViewModel.CloneAppliedMoves(this);
        pageActionSeparatorViewModel.Link = baseObj.Link;
        return pageActionSeparatorViewModel;
    }
}
