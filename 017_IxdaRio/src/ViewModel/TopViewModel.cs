/*
 * Holds the display state of one top-level outline item: a formatted name, an optional outline
 * node type, and highlight and navigation flags that are written through Set.
 */
using System;
using Microsoft.FSharp.Core;

namespace IxdaRio.ViewModel;

[Serializable]
public sealed class TopViewModel : ObjectElementViewModel
{
    public bool IsHighlighted
    {
        get => isHighlighted;
        set => Set (ref isHighlighted, value);
    }

    public bool IsNavigating
    {
        get => isNavigating;
        set => Set (ref isNavigating, value);
    }

    public string Name => fmtName;

    /// <summary>
    /// An absent F# option is null here, so a missing type reads as OutlineNodeTypes.None.
    /// </summary>
    public OutlineNodeTypes OutlineType => outlineNodeType != null ? outlineNodeType.Value : OutlineNodeTypes.None;

    /// <summary>
    /// The doubled braces are literal, so a name of Main gives "TopViewModel {name = Main}".
    /// </summary>
    public override string ToString () => $"TopViewModel {{name = {fmtName}}}";
    
    internal FSharpOption<OutlineNodeTypes> outlineNodeType;
    internal bool isHighlighted;
    internal bool isNavigating;
    internal int clickCounter;
    internal string fmtName;
}
