/*
 * Models the three editions as an F# union whose cases are shared singleton instances told apart
 * by an integer tag: Developer 0, Standard 1, Community 2. Equality, hashing and ordering all
 * reduce to that tag, so editions compare in declaration order. Name and ShortName map the tag to
 * display text. Because the constructor is internal, outside code can only use the three static
 * instances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Vallavan.License;

[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[RequireQualifiedAccess]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class ProfileEdition : IEquatable<ProfileEdition>, IStructuralEquatable, IComparable<ProfileEdition>, IComparable, IStructuralComparable
{

/// <summary>
/// Only the three static fields below call this, so each tag value has one shared instance.
/// </summary>
[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ProfileEdition))]
[DebuggerNonUserCode]
internal ProfileEdition(int _tag)
{
    this._tag = _tag;
}

/// <summary>
/// The single datum of an edition; IsDeveloper, IsStandard, IsCommunity, equality, hashing and the
/// name switches read nothing else.
/// </summary>
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal readonly int _tag;

[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal static readonly ProfileEdition _unique_Developer = new ProfileEdition(0);

[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public static ProfileEdition Developer
{
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerNonUserCode]
    get => _unique_Developer;
}

[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsDeveloper => Tag == 0;

[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal static readonly ProfileEdition _unique_Standard = new ProfileEdition(1);

[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public static ProfileEdition Standard
{
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    get => _unique_Standard;
}

[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsStandard => Tag == 1;

[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal static readonly ProfileEdition _unique_Community = new ProfileEdition(2);

[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public static ProfileEdition Community
{
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    [DebuggerNonUserCode]
    get => _unique_Community;
}

[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsCommunity => Tag == 2;

[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public int Tag => _tag;

[DebuggerNonUserCode]
[SpecialName]
internal object __DebugDisplay() => PrintFormatToString(new PrintfFormat<FSharpFunc<ProfileEdition, string>, Unit, string, string>("%+0.8A")).Invoke(this);

public override string ToString() => PrintFormatToString(new PrintfFormat<FSharpFunc<ProfileEdition, string>, Unit, string, string, ProfileEdition>("%+A")).Invoke(this);

/// <summary>
/// Orders by tag, so Standard.CompareTo(Community) is 1.CompareTo(2) = -1. A null argument sorts
/// below any edition, so this returns 1.
/// </summary>
public int CompareTo(ProfileEdition obj) => this == null ? obj == null ? 0 : -1 : obj == null ? 1 : Tag.CompareTo(obj.Tag);

public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

/// <summary>
/// Casts directly, so passing an object of another type throws InvalidCastException rather than
/// returning a result.
/// </summary>
public int CompareTo(object obj) => CompareTo((ProfileEdition)obj);

public int CompareTo(object obj, IComparer comp)
{
    var s = (ProfileEdition) obj;
    // The comparer is applied only to the two tags, so a custom comparer sees ints such as 0 and
    // 2, not editions.
    return this == null ? (ProfileEdition) obj == null ? 0 : -1 : (ProfileEdition) obj == null ? 1 : comp.Compare(Tag, s.Tag);
}

/// <summary>
/// Ignores the comparer and returns the tag, so Developer hashes to 0, Standard to 1 and Community
/// to 2, matching tag-based equality.
/// </summary>
public int GetHashCode(IEqualityComparer comp) => this == null ? 0 : Tag;

/// <summary>
/// The comparer argument is unused; a null obj gives false, and otherwise the tags decide.
/// </summary>
public bool Equals(ProfileEdition obj, IEqualityComparer comp)
{
    if (this != null)
    {
        if (obj != null)
        {
            var o = (ProfileEdition) obj;
            var tag = _tag;
            return tag == o._tag;
        }
        
        return false;
    }

    return obj == null;
}

/// <summary>
/// Returns false for any object that is not a ProfileEdition instead of throwing.
/// </summary>
public bool Equals(object obj, IEqualityComparer comp)
{
    var a = this;
    return obj is ProfileEdition b && a.Equals(b, comp);
}

public bool Equals(ProfileEdition obj) => this == null ? obj == null : !(obj is null) && _tag == obj._tag;

/// <summary>
/// Delegates to the typed Equals, so Developer.Equals((object)Standard) compares tags 0 and 1 and
/// yields false.
/// </summary>
public sealed override bool Equals(object obj) => obj is ProfileEdition b && Equals(b);

/// <summary>
/// Prism edition display name.
/// </summary>
public string Name =>
    Tag switch
    {
        1 => "Standard Edition",
        2 => "Community Edition",
        _ => "Development Edition"
    };

/// <summary>
/// Prism edition name as a short code (e.g., DEV, SE, CE).
/// </summary>
public string ShortName =>
    Tag switch
    {
        1 => "SE",
        2 => "CE",
        _ => "DEV",
    };

}
