using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax.Extensions;

/// <summary>
/// Helpers over the syntax tree: names of identifiers and the built-in type of an object type.
/// </summary>
[AutoOpen]
public static partial class SyntaxExtensions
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
    internal static FSharpOption<ObjectType> ObjectTypeOfTypeId(TypeId typeId) => typeId switch
    {
        TypeId.Record => FSharpOption<ObjectType>.Some(ObjectType.Table),
        TypeId.Page => FSharpOption<ObjectType>.Some(ObjectType.Page),
        TypeId.Report => FSharpOption<ObjectType>.Some(ObjectType.Report),
        TypeId.Codeunit => FSharpOption<ObjectType>.Some(ObjectType.Codeunit),
        TypeId.XmlPort => FSharpOption<ObjectType>.Some(ObjectType.XmlPort),
        _ => null,
    };

    public static string GetValue(Identifier id) => id.Name;

    /// <summary>
    /// The name a property is set under. The empty, sequence and trigger nodes have none and throw.
    /// </summary>
    public static Identifier GetIdentifier(Property property) =>
        TryGetIdentifier(property) is { IsSome: true } id ? id.Value : throw new ArgumentException("The property node has no name", nameof(property));

    /// <summary>
    /// The name a property is set under; ValueNone for the empty, sequence and trigger nodes.
    /// </summary>
    public static FSharpValueOption<Identifier> TryGetIdentifier(Property property) => property switch
    {
        Property.PropertyNull x => FSharpValueOption<Identifier>.NewValueSome(x.Item.Item1),
        Property.StringProperty x => FSharpValueOption<Identifier>.NewValueSome(x.Item.Item1),
        Property.EnumLiteralProperty x => FSharpValueOption<Identifier>.NewValueSome(x.Item.Item1),
        Property.LabelProperty x => FSharpValueOption<Identifier>.NewValueSome(x.Item.Item1),
        Property.OptionStringProperty x => FSharpValueOption<Identifier>.NewValueSome(x.Item.Item1),
        Property.MultiLanguageProperty x => FSharpValueOption<Identifier>.NewValueSome(x.Item.Item1),
        Property.IntProperty x => FSharpValueOption<Identifier>.NewValueSome(x.Item.Item1),
        Property.ObjectReferenceProperty x => FSharpValueOption<Identifier>.NewValueSome(x.Item.Item1),
        Property.PermissionProperty x => FSharpValueOption<Identifier>.NewValueSome(x.Item.Item1),
        Property.BooleanProperty x => FSharpValueOption<Identifier>.NewValueSome(x.Item.Item1),
        Property.ExpressionProperty x => FSharpValueOption<Identifier>.NewValueSome(x.Item.Item1),
        Property.LiteralOrEnumLiteralProperty x => FSharpValueOption<Identifier>.NewValueSome(x.Item.Item1),
        Property.TableRelationProperty x => FSharpValueOption<Identifier>.NewValueSome(x.Item.Item1),
        Property.ViewProperty x => FSharpValueOption<Identifier>.NewValueSome(x.Item.Item1),
        Property.OrderByProperty x => FSharpValueOption<Identifier>.NewValueSome(x.Item.Item1),
        Property.LinkProperty x => FSharpValueOption<Identifier>.NewValueSome(x.Item.Item1),
        Property.CalcFormulaProperty x => FSharpValueOption<Identifier>.NewValueSome(x.Item.Item1),
        Property.FieldListProperty x => FSharpValueOption<Identifier>.NewValueSome(x.Item.Item1),
        Property.PageFieldReferenceProperty x => FSharpValueOption<Identifier>.NewValueSome(x.Item.Item1),
        Property.EnumLiteralsProperty x => FSharpValueOption<Identifier>.NewValueSome(x.Item.Item1),
        Property.InterfaceImplementationsProperty x => FSharpValueOption<Identifier>.NewValueSome(x.Item.Item1),
        Property.CommaSeparatedObjectsProperty x => FSharpValueOption<Identifier>.NewValueSome(x.Item.Item1),
        _ => FSharpValueOption<Identifier>.ValueNone,
    };

    /// <summary>
    /// The first property of the tree (in source order) whose name is name, ignoring case.
    /// </summary>
    public static FSharpOption<Property> __nf4fa50e693c63775a186101f(Property properties, string name)
    {
        var pending = new Stack<Property>();
        pending.Push(properties);
        while (pending.Count > 0)
        {
            var p = pending.Pop();
            if (p is Property.PropertySequence s)
            {
                pending.Push(s.Item.Item2);
                pending.Push(s.Item.Item1);
            }
            else if (p is not null && TryGetIdentifier(p) is { IsSome: true } id
                && string.Equals(id.Value.Name, name, StringComparison.OrdinalIgnoreCase))
                return FSharpOption<Property>.Some(p);
        }
        return null;
    }
}
