/*
 * Looks up an annotation's kind from its identifier name, returning an F# value option.
 */
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax;

public static class AnnotationExtensions
{
    public static FSharpValueOption<AnnotationKind> TryGetKind(Annotation a) => AnnotationKinds.TryParse(a.Identifier.Name);
}
