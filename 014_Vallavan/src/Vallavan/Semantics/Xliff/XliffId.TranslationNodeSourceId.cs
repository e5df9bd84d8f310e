namespace Vallavan.Semantics.Xliff;

using Microsoft.FSharp.Core;
using Vallavan.Syntax.Xliff;

public static partial class XliffId
{
    /// <summary>The translation source id of the last step of a node path, if it has one.</summary>
    internal static FSharpValueOption<TranslationNodeSourceId> cvd(SemanticAnalysis.NodePath path) =>
        XliffSemanticExtensions.TryGetStepSourceId(path);
}
