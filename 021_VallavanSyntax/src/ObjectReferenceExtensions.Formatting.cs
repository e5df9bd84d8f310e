using System;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax;

public static partial class ObjectReferenceExtensions
{
    public static ObjectReference New(ObjectType objectType, Reference reference) => new(objectType, reference);

    /// <summary>A reference to an object whose type is given by name ("Table", case ignored); None for no object type.</summary>
    public static FSharpOption<ObjectReference> New(string objectTypeName, Reference reference) =>
        objectTypeName is not null && ObjectTypeExtensions.TryParseObjectType(objectTypeName.AsSpan()) is { IsSome: true } t
            && !int.TryParse(objectTypeName, out _)
            ? FSharpOption<ObjectReference>.Some(new ObjectReference(t.Item, reference))
            : null;

    public static ObjectReference ToObjectReference(ObjectType objectType, Reference reference) => new(objectType, reference);

    public static ObjectReference __na7fd25e7791f63f07bfcc480(ObjectType objectType, Reference reference) => new(objectType, reference);

    /// <summary>The AL keyword of the object's type ("Table", "Codeunit"); the older kinds by their enum name.</summary>
    public static string TypeName(ref ObjectReference oref) => ObjectTypeName(oref.Type);

    public static string FormatObjectType(in ObjectReference oref) => ObjectTypeName(oref.Type);

    public static string NaturalReference(ref ObjectReference oref) => ObjectTypeName(oref.Type);

    public static string __n6e3fa2f8a64381d34ef9bdc9(ObjectReference oref) => ObjectTypeName(oref.Type);

    public static string FriendlyString(ObjectReference oref) => ObjectTypeName(oref.Type);

    public static string QualifyObject(ObjectReference oref) => ObjectTypeName(oref.Type);

    public static string FormatQuotedIfIdentifier(ObjectReference oref) => ObjectTypeName(oref.Type);

    /// <summary>The reference as AL source writes it: Table "Sales Header", Codeunit 80.</summary>
    public static string ToSource(ObjectReference oref) => ObjectTypeName(oref.Type) + " " + oref.Reference.ToSource();

    /// <summary>
    /// Whether objects of this type are parsed (the AL object kinds); the older C/AL kinds (Form,
    /// Dataport, MenuSuite) and the pseudo kinds can only be shown as text.
    /// </summary>
    public static bool IsSupportedObjectType(ObjectReference oref) => oref.Type >= ObjectType.Table && oref.Type <= ObjectType.Entitlement;

    /// <summary>Whether the reference names an object: a positive number or a name that is not empty.</summary>
    public static bool IsValid(ObjectReference oref) => oref.Reference switch
    {
        Reference.IdReference i => i.Item > 0,
        Reference.NameReference n => n.Item.Length > 0 && !string.IsNullOrWhiteSpace(n.Item.UnqualifiedId.Name),
        _ => false,
    };

    static string ObjectTypeName(ObjectType objectType) =>
        objectType <= ObjectType.Entitlement && objectType >= ObjectType.Table
            ? ObjectTypeExtensions.GetObjectTypeName(objectType)
            : objectType.ToString();
}
