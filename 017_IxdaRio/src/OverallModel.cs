/*
 * Holds two immutable sets of search criteria: one for identifier declarations and one for text
 * constants, each with a pattern string and a predicate that scopes the search to objects. Each
 * class exposes its constructor values both as properties and as read-only aliases, and prints
 * itself using F# structured formatting.
 */
#nullable enable

namespace IxdaRio;

using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Vallavan.Workspace;

[Serializable]
[NoEquality, NoComparison]
public sealed class IdentifierSearch
{
    /// <summary>
    /// Keeps fields and properties, public and non-public, from being trimmed, because the %A
    /// formatter in ToString reads them by reflection.
    /// </summary>
    [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(IdentifierSearch))]
    public IdentifierSearch(
        string namePattern,
        FSharpFunc<QualifiedObjectReference, bool> objectScope,
        DeclarationSearchKind kind,
        bool eventPublishers,
        bool eventSubscribers,
        bool normalProcedures)
    {
        this.NamePattern = namePattern;
        this.ObjectScope = objectScope;
        this.Kind = kind;
        this.EventPublishers = eventPublishers;
        this.EventSubscribers = eventSubscribers;
        this.NormalProcedures = normalProcedures;
    }

    public string NamePattern { get; }

    /// <summary>
    /// Decides which qualified objects fall inside the search; it is only stored here, never
    /// invoked.
    /// </summary>
    public FSharpFunc<QualifiedObjectReference, bool> ObjectScope { get; }

    public DeclarationSearchKind Kind { get; }

    /// <summary>
    /// These three flags are independent, so any combination is accepted unchanged, including all
    /// false.
    /// </summary>
    public bool EventPublishers { get; }

    public bool EventSubscribers { get; }

    public bool NormalProcedures { get; }

    // The names the declaration-search closures use for the same values.
    public FSharpFunc<QualifiedObjectReference, bool> ObjectFilter => ObjectScope;

    public DeclarationSearchKind Subject => Kind;

    public bool IncludeEventPublishers => EventPublishers;

    public bool IncludeEventSubscribers => EventSubscribers;

    public bool IncludeOtherProcedures => NormalProcedures;

    /// <summary>
    /// Builds a formatter from the %+A format and applies it to this instance.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<IdentifierSearch, string>>(
            new PrintfFormat<FSharpFunc<IdentifierSearch, string>, Unit, string, string, IdentifierSearch>("%+A"))
            .Invoke(this);
}

/// <summary>
/// Shaped like IdentifierSearch, but it matches constant values and has no kind or procedure flags.
/// </summary>
[Serializable]
[NoEquality, NoComparison]
public sealed class TextConstantSearch
{
    [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(TextConstantSearch))]
    public TextConstantSearch(
        string valuePattern,
        FSharpFunc<QualifiedObjectReference, bool> objectScope)
    {
        this.ValuePattern = valuePattern;
        this.ObjectScope = objectScope;
    }

    public string ValuePattern { get; }

    public FSharpFunc<QualifiedObjectReference, bool> ObjectScope { get; }

    /// <summary>
    /// Returns the same predicate as ObjectScope.
    /// </summary>
    public FSharpFunc<QualifiedObjectReference, bool> ObjectFilter => ObjectScope;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TextConstantSearch, string>>(
            new PrintfFormat<FSharpFunc<TextConstantSearch, string>, Unit, string, string, TextConstantSearch>("%+A"))
            .Invoke(this);
}
