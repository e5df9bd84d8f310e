using Microsoft.FSharp.Core;

namespace Vallavan.Syntax;

/// <summary>
/// Building and showing object references.
/// </summary>
[AutoOpen]
public static partial class ObjectReferenceExtensions
{
    public static ObjectReference AsObjectReference(ObjectType objectType, Reference reference) => new(objectType, reference);

    /// <summary>A reference to an object known only by its type and name or number.</summary>
    public static ObjectReference NominalReference(ObjectType objectType, Reference reference) => new(objectType, reference);

    /// <summary>"Table 18" or "Codeunit 'Sales-Post'".</summary>
    public static string ToFriendlyString(ObjectReference oref) =>
        oref.Reference is Reference.IdReference id
            ? $"{oref.Type} {id.Item}"
            : $"{oref.Type} {((Reference.NameReference)oref.Reference).Item.ToAlString(FSharpOption<char>.Some('\''))}";
}
