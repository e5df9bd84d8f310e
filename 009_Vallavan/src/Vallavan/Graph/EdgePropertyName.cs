/*
 * Names the properties an edge can carry, each with a SemanticLiteral name and a PropertyType:
 * integers, a boolean, a string, and Dimensions, an array whose elements are integers.
 */
using Microsoft.FSharp.Core;
using System;

namespace Vallavan.Graph;

[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public enum EdgePropertyName
{
    [SemanticLiteral("maxLength", PropertyType = PropertyType.Integer)]
    MaxLength = 0,

    [SemanticLiteral("temporary", PropertyType = PropertyType.Boolean)]
    Temporary = 1,

    [SemanticLiteral("securityFiltering", PropertyType = PropertyType.String)]
    SecurityFiltering = 2,

    [SemanticLiteral("dimensions", PropertyType = PropertyType.Array, ElementType = PropertyType.Integer)]
    Dimensions = 3,

    [SemanticLiteral("seqNo", PropertyType = PropertyType.Integer)]
    SeqNo = 4,
}
