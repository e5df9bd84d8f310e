using Microsoft.FSharp.Core;
using Vallavan.Semantics;
using Vallavan.Syntax;

namespace IxdaRio.ViewModel;

/// <summary>
/// The members an element of an object's view may override; by default an element has no source
/// position, no declaration behind it, no tool tip and no source text of its own.
/// </summary>
public abstract partial class ObjectElementViewModel
{
    public virtual FSharpOption<Position> TryPosition => null;

    /// <summary>
    /// Where the element's source text stops (exclusive); with <see cref="TryPosition"/> it gives
    /// <see cref="TrySourceRange"/>.
    /// </summary>
    public virtual FSharpValueOption<int> TryStopIndex => FSharpValueOption<int>.ValueNone;

    public virtual FSharpOption<SemanticAnalysis.DeclarationReference> DeclarationReference => null;

    public virtual object? ToolTip => null;

    /// <summary>The text the object explorer shows for the element.</summary>
    public virtual string ExplorerName => ToString();

    public virtual FSharpValueOption<string> SourceText => FSharpValueOption<string>.ValueNone;
}
