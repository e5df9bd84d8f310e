using System.Globalization;
using System.Linq;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace Vallavan.Syntax;

/// <summary>
/// Reading and writing the number or name of a reference.
/// </summary>
public static partial class ReferenceExtensions
{
    public static FSharpValueOption<Syntax.QualifiedName> TryGetQualifiedName(this Reference reference) => AsQualifiedName(reference);

    public static FSharpValueOption<Syntax.QualifiedName> QualifiedName(this Reference reference) => AsQualifiedName(reference);

    public static FSharpValueOption<Syntax.QualifiedName> Name(this Reference reference) => AsQualifiedName(reference);

    public static FSharpValueOption<int> Id(this Reference reference) => ReferenceSymbol(reference);

    /// <summary>The namespace written before the name (A.B of A.B.Customer); ValueNone for a plain name or an id.</summary>
    public static FSharpValueOption<Syntax.QualifiedName> ExplicitNamespace(this Reference reference) =>
        reference is Reference.NameReference n && n.Item.HasQualifiers
            ? FSharpValueOption<Syntax.QualifiedName>.NewValueSome(n.Item.Qualifiers)
            : FSharpValueOption<Syntax.QualifiedName>.ValueNone;

    /// <summary>The reference without its namespace; an id stays as it is.</summary>
    public static Reference NameOnly(this Reference reference) =>
        reference is Reference.NameReference n && n.Item.HasQualifiers ? Reference.NewNameReference(n.Item.Unqualified) : reference;

    /// <summary>The (qualified) name as written, without quotes; ValueNone for an id.</summary>
    public static FSharpValueOption<string> TryGetName(this Reference reference) =>
        reference is Reference.NameReference n
            ? FSharpValueOption<string>.NewValueSome(n.Item.ToAlString(null))
            : FSharpValueOption<string>.ValueNone;

    public static FSharpValueOption<string> __n75a1764ce15a993845c6235f(Reference reference) => TryGetName(reference);

    /// <summary>The name, unless the reference is an id or its name is empty.</summary>
    public static FSharpValueOption<string> SomeIfNotEmpty(this Reference reference) =>
        TryGetName(reference) is { IsSome: true } name && name.Item.Length > 0 ? name : FSharpValueOption<string>.ValueNone;

    /// <summary>The name, or null for an id.</summary>
    public static string ObjectName(this Reference reference) => TryGetName(reference) is { IsSome: true } name ? name.Item : null;

    /// <summary>The number, or the name without quotes ("Sales Header").</summary>
    public static string GetValue(this Reference reference) =>
        reference is Reference.IdReference i ? i.Item.ToString(CultureInfo.InvariantCulture) : ((Reference.NameReference)reference).Item.ToAlString(null);

    public static string Value(this Reference reference) => GetValue(reference);

    public static string DisplayName(this Reference reference) => GetValue(reference);

    /// <summary>The number, or the name as AL source writes it (double quotes where needed).</summary>
    public static string ToSource(this Reference reference) =>
        reference is Reference.IdReference i
            ? i.Item.ToString(CultureInfo.InvariantCulture)
            : ((Reference.NameReference)reference).Item.ToAlString(FSharpOption<char>.Some('"'));

    public static string __n1321deec6c0d7efcd062e1b3(Reference reference) => ToSource(reference);

    public static string FormatName(this Reference reference) => ToSource(reference);

    public static string DisplayReference(this Reference reference) => ToSource(reference);

    /// <summary>The number, or the name with single quotes where needed, as in messages.</summary>
    public static string ToFriendlyString(this Reference reference) =>
        reference is Reference.IdReference i
            ? i.Item.ToString(CultureInfo.InvariantCulture)
            : ((Reference.NameReference)reference).Item.ToAlString(FSharpOption<char>.Some('\''));

    public static string Format(this Reference reference) => ToFriendlyString(reference);

    public static string FMT(this Reference reference) => ToFriendlyString(reference);

    /// <summary>The number, or the name always between double quotes.</summary>
    public static string FormatQuotedIfIdentifier(this Reference reference) =>
        reference is Reference.IdReference i
            ? i.Item.ToString(CultureInfo.InvariantCulture)
            : AlQuoting.EnsureQuotedWith(((Reference.NameReference)reference).Item.ToAlString(null), '"');

    /// <summary>
    /// The number, or the name (with its namespace when withNamespace), each part quoted as quoting says.
    /// </summary>
    public static string __ne75e548b204baf9f5b4ffdca(Reference reference, bool withNamespace, Quoting quoting)
    {
        if (reference is Reference.IdReference i)
            return i.Item.ToString(CultureInfo.InvariantCulture);
        var name = ((Reference.NameReference)reference).Item;
        var parts = withNamespace ? name.Identifiers : name.Unqualified.Identifiers;
        return string.Join(".", parts.Select(id => StringTypeExtensions.Quote(id.Name, quoting, null)));
    }
}
