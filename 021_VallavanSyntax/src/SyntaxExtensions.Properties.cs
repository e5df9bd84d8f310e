using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax.Extensions;

/// <summary>
/// Typed reads of named properties, and the object a type definition refers to.
/// </summary>
public static partial class SyntaxExtensions
{
    /// <summary>The property named name (ignoring case) in the list, of any kind.</summary>
    public static FSharpOption<Property> GetPropertyExpectedType(Property properties, string name) =>
        __nf4fa50e693c63775a186101f(properties, name);

    public static FSharpOption<int> TryGetIntegerProperty(Property properties, string name) =>
        __nf4fa50e693c63775a186101f(properties, name)?.Value is Property.IntProperty p ? FSharpOption<int>.Some(p.Item.Item2) : null;

    public static FSharpOption<string> TryGetStringProperty(Property properties, string name) =>
        __nf4fa50e693c63775a186101f(properties, name)?.Value is Property.StringProperty p ? FSharpOption<string>.Some(p.Item.Item2) : null;

    public static FSharpOption<ObjectReference> TryGetObjectReferenceProperty(Property properties, string name) =>
        __nf4fa50e693c63775a186101f(properties, name)?.Value is Property.ObjectReferenceProperty p
            ? FSharpOption<ObjectReference>.Some(p.Item.Item2)
            : null;

    /// <summary>The value of the literal-or-enum-literal property named name.</summary>
    public static FSharpOption<Expression> TryGetLiteralExpressionProperty(Property properties, string name) =>
        __nf4fa50e693c63775a186101f(properties, name)?.Value is Property.LiteralOrEnumLiteralProperty p
            ? FSharpOption<Expression>.Some(p.Item.Item2)
            : null;

    /// <summary>The expression of the expression property named name.</summary>
    public static FSharpOption<Expression> GetProperty(Property properties, string name) =>
        __nf4fa50e693c63775a186101f(properties, name)?.Value is Property.ExpressionProperty p
            ? FSharpOption<Expression>.Some(p.Item.Item2)
            : null;

    /// <summary>The formula of a CalcFormula property node.</summary>
    public static FSharpOption<CalcFormula> GetCalcFormula(Property property) =>
        property is Property.CalcFormulaProperty p ? FSharpOption<CalcFormula>.Some(p.Item.Item2) : null;

    /// <summary>The name a property node is set under; None for the nodes without one.</summary>
    public static FSharpOption<string> TryGetName(Property property) =>
        property is not null && TryGetIdentifier(property) is { IsSome: true } id ? FSharpOption<string>.Some(id.Item.Name) : null;

    /// <summary>The number a property node gives: an integer value or an object referred to by number.</summary>
    public static FSharpOption<int> TryGetReferenceNumber(Property property) => property switch
    {
        Property.IntProperty p => FSharpOption<int>.Some(p.Item.Item2),
        Property.ObjectReferenceProperty { Item.Item2.Reference: Reference.IdReference r } => FSharpOption<int>.Some(r.Item),
        _ => null,
    };

    /// <summary>
    /// The object a variable of this type refers to (Record Customer gives Table Customer); ValueNone
    /// for the types that refer to no object.
    /// </summary>
    public static FSharpValueOption<ObjectReference> TryObjectReference(TypeDefinition type)
    {
        (ObjectType, Reference)? target = type switch
        {
            TypeDefinition.TypeRecord t => (ObjectType.Table, t.Item1),
            TypeDefinition.TypeTemporaryRecord t => (ObjectType.Table, t.Item1),
            TypeDefinition.TypeCodeunit t => (ObjectType.Codeunit, t.Item1),
            TypeDefinition.TypeInterface t => (ObjectType.Interface, t.Item1),
            TypeDefinition.TypeControlAddIn t => (ObjectType.ControlAddIn, t.Item1),
            TypeDefinition.TypePage t => (ObjectType.Page, t.Item1),
            TypeDefinition.TypeTestPage t => (ObjectType.Page, t.Item1),
            TypeDefinition.TypeTestRequestPage t => (ObjectType.Report, t.Item1),
            TypeDefinition.TypeReport t => (ObjectType.Report, t.Item1),
            TypeDefinition.TypeXMLport t => (ObjectType.XmlPort, t.Item1),
            TypeDefinition.TypeQuery t => (ObjectType.Query, t.Item1),
            TypeDefinition.TypeEnum t => (ObjectType.Enum, t.Item1),
            _ => null,
        };
        return target is { } x
            ? FSharpValueOption<ObjectReference>.NewValueSome(new ObjectReference(x.Item1, x.Item2))
            : FSharpValueOption<ObjectReference>.ValueNone;
    }

    public static FSharpValueOption<ObjectReference> __n4513c889cf724ffe3b16df8f(TypeDefinition type) => TryObjectReference(type);

    public static FSharpOption<ObjectReference> __n5de0c8f12993e81d63a15dbc(TypeDefinition type) =>
        TryObjectReference(type) is { IsSome: true } o ? FSharpOption<ObjectReference>.Some(o.Item) : null;

    /// <summary>The type a procedure returns.</summary>
    public static TypeDefinition __nf8233ba114ac1ba418c43d3d(ReturnType returnType) => returnType switch
    {
        ReturnType.NamedReturn n => n.Item.Item2,
        ReturnType.UnNamedReturn u => u.Item.Item1,
        _ => null,
    };

    /// <summary>The source positions of a return type.</summary>
    public static ImmutableArray<Position> __n088cfca24ec0f7c1c625fd58(ReturnType returnType) => returnType switch
    {
        ReturnType.NamedReturn n => n.Item.Item3,
        ReturnType.UnNamedReturn u => u.Item.Item2,
        _ => ImmutableArray<Position>.Empty,
    };

    /// <summary>The source positions of a procedure's scope keyword; none for a global procedure.</summary>
    public static IEnumerable<Position> __n03e39e5f83b2e07c2b30e2ca(ProcedureScope scope) => scope switch
    {
        ProcedureScope.Local l => l.Item,
        ProcedureScope.Internal i => i.Item,
        ProcedureScope.Protected p => p.Item,
        _ => ImmutableArray<Position>.Empty,
    };

    /// <summary>The trigger without its body.</summary>
    public static TriggerHeader __nbf2420992d201ff59fa70781(Trigger trigger) =>
        new(trigger.Annotations, trigger.Publisher, trigger.Identifier, trigger.Parameters, trigger.ReturnType, trigger.Positions);

    /// <summary>The annotations of a procedure definition; none for the empty and sequence nodes.</summary>
    public static FSharpList<Annotation> Annotations(ProcedureDeclaration procedure) =>
        procedure is ProcedureDeclaration.ProcedureDefinition d ? d.Item.Item1.Item1 : FSharpList<Annotation>.Empty;

    /// <summary>The argument expressions of an argument list, in order.</summary>
    public static IEnumerable<Expression> Expressions(Expression arguments) => __n27c33b4dd251be75ca02a0c0(arguments);

    /// <summary>
    /// The expression with brackets dropped and boolean constants folded (NOT, AND, OR, XOR of
    /// TRUE/FALSE), so an argument that reduces to a constant reads as TRUE or FALSE.
    /// </summary>
    public static Expression Simplify(Expression expression)
    {
        switch (expression)
        {
            case Expression.BracketedExpression b:
                return Simplify(b.Item.Item1);
            case Expression.UnaryOp { Item: var (op, operand, positions) }:
            {
                var inner = Simplify(operand);
                if (op == UnaryOperator.Not && AsBool(inner) is { } v)
                    return Bool(!v, positions);
                return ReferenceEquals(inner, operand) ? expression : Expression.NewUnaryOp((op, inner, positions));
            }
            case Expression.BinaryOp { Item: var (left, op, right, positions) }:
            {
                var l = Simplify(left);
                var r = Simplify(right);
                bool? a = AsBool(l), b = AsBool(r);
                switch (op)
                {
                    case BinaryOperator.And when a == false || b == false:
                        return Bool(false, positions);
                    case BinaryOperator.And when a == true && b == true:
                        return Bool(true, positions);
                    case BinaryOperator.Or when a == true || b == true:
                        return Bool(true, positions);
                    case BinaryOperator.Or when a == false && b == false:
                        return Bool(false, positions);
                    case BinaryOperator.Xor when a is { } x && b is { } y:
                        return Bool(x ^ y, positions);
                }
                return ReferenceEquals(l, left) && ReferenceEquals(r, right) ? expression : Expression.NewBinaryOp((l, op, r, positions));
            }
            default:
                return expression;
        }

        static bool? AsBool(Expression e) => e is Expression.True ? true : e is Expression.False ? false : null;
        static Expression Bool(bool value, ImmutableArray<Position> positions) => value ? Expression.NewTrue(positions) : Expression.NewFalse(positions);
    }
}
