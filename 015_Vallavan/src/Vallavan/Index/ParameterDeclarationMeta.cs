using System;

namespace Vallavan.Syntax.Extensions;

/// <summary>
/// One parameter of a procedure as an event subscriber repeats it: by value or by reference, its name and its type.
/// </summary>
[Serializable]
public sealed class ParameterDeclarationMeta
{
    public ParameterEvaluation ParameterEvaluation { get; }
    public Identifier Identifier { get; }
    public TypeDefinition TypeDefinition { get; }

    public ParameterDeclarationMeta(ParameterEvaluation parameterEvaluation, Identifier identifier, TypeDefinition typeDefinition)
    {
        ParameterEvaluation = parameterEvaluation;
        Identifier = identifier;
        TypeDefinition = typeDefinition;
    }

    public override string ToString() => $"ParameterDeclarationMeta({Identifier})";
}
