using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Syntax.Xliff;

namespace Vallavan.Index.Xliff;

public static class ObjectReferenceTranslationExtensions
{
    /// <summary>
    /// The translation node of an object named by its name; None for an object referenced by id or
    /// of a type that has no translation node.
    /// </summary>
    public static FSharpValueOption<TranslationNodeId> ToTranslationNodeId(this ObjectReference objectRef) =>
        objectRef.Reference.AsQualifiedName().IsSome
            ? TranslationNodeId.TryFromNameRef(objectRef)
            : FSharpValueOption<TranslationNodeId>.ValueNone;
}
