using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax.Extensions;

/// <summary>
/// What an [EventSubscriber(ObjectType::X, X::"Name" or id, 'Event', 'Element', ...)] attribute subscribes to:
/// the publishing object, the event and, for field events, the element (field) name.
/// </summary>
public sealed class EventSubscriberAnnotation
{
    public EventSubscriberAnnotation(ObjectReference objectReference, Identifier identifier, FSharpOption<Identifier> field)
    {
        ObjectReference = objectReference;
        Identifier = identifier;
        Field = field;
    }

    public ObjectReference ObjectReference { get; }
    public Identifier Identifier { get; }
    public FSharpOption<Identifier> Field { get; }

    public override string ToString() => $"EventSubscriber({ObjectReference}, {Identifier.Name})";
}

public static partial class SyntaxExtensions
{
    /// <summary>The identifiers of a name expression (A.B.C, A::B), left to right.</summary>
    public static IEnumerable<Identifier> EnumerateIdentifiers(Expression expression)
    {
        switch (expression)
        {
            case Expression.Identifier id:
                yield return id.Item;
                break;
            case Expression.BinaryOp op:
                foreach (var i in EnumerateIdentifiers(op.Item.Item1)) yield return i;
                foreach (var i in EnumerateIdentifiers(op.Item.Item3)) yield return i;
                break;
            case Expression.BracketedExpression b:
                foreach (var i in EnumerateIdentifiers(b.Item.Item1)) yield return i;
                break;
        }
    }

    /// <summary>The codeunit a Permissions entry names (Codeunit X = x); none for other object kinds.</summary>
    public static FSharpOption<ObjectReference> TryGetCodeunitObjectRef(PermissionInfo permission) =>
        string.Equals(permission.Identifier.Name, "Codeunit", StringComparison.OrdinalIgnoreCase) && permission.Reference != null
            ? FSharpOption<ObjectReference>.Some(new ObjectReference(ObjectType.Codeunit, permission.Reference.Value))
            : null;

    /// <summary>Reads an [EventSubscriber] attribute; none when its first three arguments are not an object type, an object and an event name.</summary>
    public static FSharpOption<EventSubscriberAnnotation> TryGetEventSubscriber(Annotation annotation)
    {
        var args = new List<Expression>(Expressions(annotation.Args));
        if (args.Count < 3)
            return null;
        // ObjectType::Table
        if (args[0] is not Expression.BinaryOp { Item: (_, BinaryOperator.Scope, Expression.Identifier typeName, _) }
            || !Enum.TryParse<ObjectType>(typeName.Item.Name, true, out var objectType))
            return null;
        Reference reference = args[1] switch
        {
            Expression.BinaryOp { Item: (_, BinaryOperator.Scope, var name, _) } =>
                Reference.NewNameReference(new QualifiedName(System.Collections.Immutable.ImmutableArray.CreateRange(EnumerateIdentifiers(name)))),
            Expression.Integer n => Reference.NewIdReference(n.Item.Item1),
            _ => null,
        };
        if (reference is null || args[2] is not Expression.String eventName)
            return null;
        FSharpOption<Identifier> field = null;
        if (args.Count > 3 && args[3] is Expression.String element && element.Item.Item1.Length > 0)
            field = FSharpOption<Identifier>.Some(new Identifier(element.Item.Item1));
        return FSharpOption<EventSubscriberAnnotation>.Some(
            new EventSubscriberAnnotation(new ObjectReference(objectType, reference), new Identifier(eventName.Item.Item1), field));
    }

    /// <summary>The identifier's name as written in the source.</summary>
    public static string Spelling(Identifier id) => id.Name;

    /// <summary>The identifier's name for AL source text, quoted when it needs quotes.</summary>
    public static string __n4305edfbd683f4cb216b66a6(Identifier id) => AlQuoting.QuotedWhenRequiredWith(id.Name, '"');
}
