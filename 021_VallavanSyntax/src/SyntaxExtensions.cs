using Microsoft.FSharp.Core;

namespace Vallavan.Syntax.Extensions;

/// <summary>
/// Helpers over the syntax tree: names of identifiers and the built-in type of an object type.
/// </summary>
[AutoOpen]
public static class SyntaxExtensions
{
    public static string GetName(Identifier id) => id.Name;

    /// <summary>The identifier's spelling, as written.</summary>
    public static string __n9d3aebed79002da700a06ee0(Identifier id) => id.Name;

    /// <summary>
    /// The built-in type whose methods a variable of this object type has (Table gives Record);
    /// ValueNone for object types without built-in methods.
    /// </summary>
    public static FSharpValueOption<TypeId> ResolvedTypeId(ObjectType objectType) => objectType switch
    {
        ObjectType.Table => FSharpValueOption<TypeId>.NewValueSome(TypeId.Record),
        ObjectType.Page => FSharpValueOption<TypeId>.NewValueSome(TypeId.Page),
        ObjectType.Report => FSharpValueOption<TypeId>.NewValueSome(TypeId.Report),
        ObjectType.Codeunit => FSharpValueOption<TypeId>.NewValueSome(TypeId.Codeunit),
        ObjectType.XmlPort => FSharpValueOption<TypeId>.NewValueSome(TypeId.XmlPort),
        _ => FSharpValueOption<TypeId>.ValueNone,
    };

    /// <summary>
    /// The object type a built-in type stands for (Record gives Table); None for the others.
    /// </summary>
    internal static FSharpOption<ObjectType> avy(TypeId typeId) => typeId switch
    {
        TypeId.Record => FSharpOption<ObjectType>.Some(ObjectType.Table),
        TypeId.Page => FSharpOption<ObjectType>.Some(ObjectType.Page),
        TypeId.Report => FSharpOption<ObjectType>.Some(ObjectType.Report),
        TypeId.Codeunit => FSharpOption<ObjectType>.Some(ObjectType.Codeunit),
        TypeId.XmlPort => FSharpOption<ObjectType>.Some(ObjectType.XmlPort),
        _ => null,
    };
}
