using System;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using System.Collections.Immutable;

namespace Vallavan.ALParser.Common;

/// <summary>
/// Operations for constructing Property values.
/// </summary>
[RequireQualifiedAccess]
public static class PropertyFactory
{
    /// <summary>
    /// Creates a Literal property from an expression.
    /// </summary>
    /// <param name="id">The identifier of the property.</param>
    /// <param name="exp">The expression literal.</param>
    /// <param name="pos">The positions in the source code.</param>
    /// <returns>The newly created Property instance.</returns>
    public static Property Literal(Identifier id, Expression exp, ImmutableArray<Position> pos) =>
        exp switch
        {
            Expression.String { Item: var (value, _) } => Property.NewStringProperty((id, value, pos)),
            Expression.Integer { Item: var (value, _) } => Property.NewIntProperty((id, value, pos)),
            { IsTrue: true } => Property.NewBooleanProperty((id, true, pos)),
            { IsFalse: true } => Property.NewBooleanProperty((id, false, pos)),
            Expression.Identifier { Item: var identifier } => Property.NewEnumLiteralProperty((id, identifier.Name, pos)),
            _ => Property.NewStringProperty((id, ParserHelper.LiteralText(exp), pos))
        };
    
    /// <summary>
    /// Creates a comma-separated references property.
    /// </summary>
    /// <param name="id">The identifier of the property.</param>
    /// <param name="refs">The list of references.</param>
    /// <param name="pos">The positions in the source code.</param>
    /// <returns>The newly created Property instance.</returns>
    public static Property CommaSeparatedReferences(Identifier id, FSharpList<Reference> refs, ImmutableArray<Position> pos)
    {
        // Pairs each reference with the object type chosen by the property name below; the
        // reference itself is passed through unchanged.
        ObjectReference toObjectReference(Reference r, ObjectType objectType) => new ObjectReference(objectType, r);
        
        // The name is matched in upper invariant case, so "IncludedPermissionSets" and
        // "includedpermissionsets" take the same branch. Any name not listed throws, so callers
        // must only route these four properties here.
        return id.Name.ToUpperInvariant() switch
        {
            "INCLUDEDPERMISSIONSETS" or "EXCLUDEDPERMISSIONSETS" or "OBJECTENTITLEMENTS" =>
                Property.NewCommaSeparatedObjectsProperty((id, ListModule.Map(FSharpFunc<Reference, ObjectReference>.FromConverter(r => toObjectReference(r, ObjectType.PermissionSet)), refs), pos)),
            "CUSTOMIZATIONS" =>
                Property.NewCommaSeparatedObjectsProperty((id, ListModule.Map(FSharpFunc<Reference, ObjectReference>.FromConverter(r => toObjectReference(r, ObjectType.PageCustomization)), refs), pos)),
            _ => throw new Exception($"Unexpected property: {id.Name}")
        };
    }

    /// <summary>
    /// Returns ValueNone for every expression that is not a bare identifier, letting the query
    /// below drop such items instead of failing.
    /// </summary>
    internal static FSharpValueOption<string> TryGetIdentifierName(Expression exp) =>
        exp switch
        {
            Expression.Identifier { Item: var identifier } => FSharpValueOption<string>.NewValueSome(identifier.Name),
            _ => FSharpValueOption<string>.ValueNone
        };

    /// <summary>
    /// Creates a comma-separated enum literals property.
    /// </summary>
    /// <param name="id">The identifier of the property.</param>
    /// <param name="values">The list of enum literals.</param>
    /// <param name="pos">The positions in the source code.</param>
    /// <returns>The newly created Property instance.</returns>
    public static Property CommaSeparatedEnumLiterals(Identifier id, FSharpList<Expression> values, ImmutableArray<Position> pos)
    {
        // Items that are not identifiers are silently skipped, so the result can be shorter than
        // the input or empty; the order of the kept names is preserved.
        FSharpList<string> literals = SeqModule.ToList(
            from item in values
            let value = TryGetIdentifierName(item)
            where value.IsSome
            select value.Value);

        // An empty input list still produces a property, holding an empty literal list.
        return Property.NewEnumLiteralsProperty((id, literals, pos));
    }
}
