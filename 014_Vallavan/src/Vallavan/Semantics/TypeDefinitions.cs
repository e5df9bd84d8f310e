/*
 * Supplies shared TypeDefinition values for the built-in scalar types. Each value is built once in
 * a static readonly field of TypeDefinitionValues, and TypeDefinitions exposes it through a getter
 * of the same name. Every caller therefore gets the same instance instead of building a new one.
 */
using Vallavan.Syntax;

namespace Vallavan.Semantics;

static class TypeDefinitionValues
{
    /// <summary>
    /// Each value gets an empty Position array, so it carries no source location and can be reused
    /// wherever the type appears.
    /// </summary>
    internal static readonly Vallavan.Syntax.TypeDefinition Char = TypeDefinition.NewTypeChar(System.Collections.Immutable.ImmutableArray<Position>.Empty);
    internal static readonly Vallavan.Syntax.TypeDefinition Boolean = TypeDefinition.NewTypeBoolean(System.Collections.Immutable.ImmutableArray<Position>.Empty);
    internal static readonly Vallavan.Syntax.TypeDefinition Integer = TypeDefinition.NewTypeInteger(System.Collections.Immutable.ImmutableArray<Position>.Empty);
    internal static readonly Vallavan.Syntax.TypeDefinition BigInteger = TypeDefinition.NewTypeBigInteger(System.Collections.Immutable.ImmutableArray<Position>.Empty);
    internal static readonly Vallavan.Syntax.TypeDefinition Decimal = TypeDefinition.NewTypeDecimal(System.Collections.Immutable.ImmutableArray<Position>.Empty);
    internal static readonly Vallavan.Syntax.TypeDefinition Date = TypeDefinition.NewTypeDate(System.Collections.Immutable.ImmutableArray<Position>.Empty);
    internal static readonly Vallavan.Syntax.TypeDefinition Time = TypeDefinition.NewTypeTime(System.Collections.Immutable.ImmutableArray<Position>.Empty);
    internal static readonly Vallavan.Syntax.TypeDefinition DateTime = TypeDefinition.NewTypeDateTime(System.Collections.Immutable.ImmutableArray<Position>.Empty);
    /// <summary>
    /// Text is built with null as its extra leading argument, which the parameterless types above
    /// do not take.
    /// </summary>
    internal static readonly Vallavan.Syntax.TypeDefinition Text = TypeDefinition.NewTypeText(null, System.Collections.Immutable.ImmutableArray<Position>.Empty);
    /// <summary>
    /// Code is built with 1 as its extra leading argument.
    /// </summary>
    internal static readonly Vallavan.Syntax.TypeDefinition Code = TypeDefinition.NewTypeCode(1, System.Collections.Immutable.ImmutableArray<Position>.Empty);
}

/// <summary>
/// RequireQualifiedAccess makes F# callers write TypeDefinitions.Integer and the like. This stops
/// short names such as Char or DateTime from shadowing other names when the namespace is opened.
/// </summary>
[global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
public static class TypeDefinitions
{
    /// <summary>
    /// Each getter returns the cached field, so repeated reads give reference-equal objects.
    /// </summary>
    public static Vallavan.Syntax.TypeDefinition Char { get => TypeDefinitionValues.Char; }
    public static Vallavan.Syntax.TypeDefinition Boolean { get => TypeDefinitionValues.Boolean; }
    public static Vallavan.Syntax.TypeDefinition Integer { get => TypeDefinitionValues.Integer; }
    public static Vallavan.Syntax.TypeDefinition BigInteger { get => TypeDefinitionValues.BigInteger; }
    public static Vallavan.Syntax.TypeDefinition Decimal { get => TypeDefinitionValues.Decimal; }
    public static Vallavan.Syntax.TypeDefinition Date { get => TypeDefinitionValues.Date; }
    public static Vallavan.Syntax.TypeDefinition Time { get => TypeDefinitionValues.Time; }
    public static Vallavan.Syntax.TypeDefinition DateTime { get => TypeDefinitionValues.DateTime; }
    public static Vallavan.Syntax.TypeDefinition Text { get => TypeDefinitionValues.Text; }
    public static Vallavan.Syntax.TypeDefinition Code { get => TypeDefinitionValues.Code; }
}
