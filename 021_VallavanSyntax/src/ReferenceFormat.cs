/*
 * Describes how an object reference is written as one of five cases, each told apart by an integer
 * tag and each carrying Quoting values from Vallavan.Basis. The static New* factories build the
 * cases. Equality, hashing and ordering look at the tag first and hand the per-field work to
 * ReferenceFormatHelpers.
 */
using System;
using Vallavan.Syntax.StartupCode;
using Microsoft.FSharp.Core;
using Quoting = Vallavan.Basis.Quoting;

namespace Vallavan.Syntax;

/// <summary>
/// How an object reference is written: by name, by id, or both, each with its quoting.
/// </summary>
[Serializable]
public abstract class ReferenceFormat : IEquatable<ReferenceFormat>, IComparable<ReferenceFormat>, IComparable
{
    /// <summary>
    /// These tag values also order the cases against each other: a Name (0) sorts before an
    /// IdFormat (1), and a NameOrId (2) sorts before an IdAndName (4).
    /// </summary>
    public static class Tags
    {
        public const int Name = 0;
        public const int IdFormat = 1;
        public const int NameOrId = 2;
        public const int NameAndId = 3;
        public const int IdAndName = 4;
    }

    /// <summary>
    /// The constructor is internal, so only types in this assembly can derive from ReferenceFormat.
    /// </summary>
    internal ReferenceFormat() { }

    public abstract int Tag { get; }

    public static ReferenceFormat NewName(Quoting item) => new Name(item);
    public static ReferenceFormat NewIdFormat(Quoting item) => new IdFormat(item);
    /// <summary>
    /// All three two-quoting factories take the name quoting first and the id quoting second,
    /// NewIdAndName included, so arguments passed in the wrong order are silently stored in the
    /// other field.
    /// </summary>
    public static ReferenceFormat NewNameOrId(Quoting nameQuoting, Quoting idQuoting) => new NameOrId(nameQuoting, idQuoting);
    public static ReferenceFormat NewNameAndId(Quoting nameQuoting, Quoting idQuoting) => new NameAndId(nameQuoting, idQuoting);
    public static ReferenceFormat NewIdAndName(Quoting nameQuoting, Quoting idQuoting) => new IdAndName(nameQuoting, idQuoting);

    /// <summary>
    /// A null other is never equal; otherwise the helper decides, with no comparer passed.
    /// </summary>
    public bool Equals(ReferenceFormat other) => other is not null && ReferenceFormatHelpers.ReferenceFormatsStructurallyEqual(this, other, null);
    public override bool Equals(object obj) => obj is ReferenceFormat f && Equals(f);
    public override int GetHashCode() => ReferenceFormatHelpers.GetReferenceFormatHashCode(this, null);
    /// <summary>
    /// A null other makes this the greater (1). Differing tags decide by tag alone:
    /// NewIdFormat(q).CompareTo(NewNameOrId(q, q)) is 1.CompareTo(2), so it is negative. Only two
    /// cases with the same tag reach the helper.
    /// </summary>
    public int CompareTo(ReferenceFormat other) =>
        other is null ? 1 : Tag != other.Tag ? Tag.CompareTo(other.Tag) : ReferenceFormatHelpers.CompareReferenceFormats(this, other, null);
    /// <summary>
    /// The cast throws InvalidCastException for an object that is not a ReferenceFormat; a null
    /// object casts to null and yields 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ReferenceFormat)obj);

    [Serializable]
    public sealed class Name : ReferenceFormat
    {
        /// <summary>
        /// The one quoting of a name-only format.
        /// </summary>
        internal readonly Quoting item;
        internal Name(Quoting item) { this.item = item; }
        public override int Tag => Tags.Name;
        public Quoting Item => item;
    }

    [Serializable]
    public sealed class IdFormat : ReferenceFormat
    {
        internal readonly Quoting item;
        internal IdFormat(Quoting item) { this.item = item; }
        public override int Tag => Tags.IdFormat;
        public Quoting Item => item;
    }

    [Serializable]
    public sealed class NameOrId : ReferenceFormat
    {
        /// <summary>
        /// Both quotings are stored separately so that the name part and the id part can be quoted
        /// differently.
        /// </summary>
        internal readonly Quoting _nameQuoting;
        internal readonly Quoting _idQuoting;
        internal NameOrId(Quoting nameQuoting, Quoting idQuoting) { _nameQuoting = nameQuoting; _idQuoting = idQuoting; }
        public override int Tag => Tags.NameOrId;
        public Quoting nameQuoting => _nameQuoting;
        public Quoting idQuoting => _idQuoting;
    }

    [Serializable]
    public sealed class NameAndId : ReferenceFormat
    {
        internal readonly Quoting _nameQuoting;
        internal readonly Quoting _idQuoting;
        internal NameAndId(Quoting nameQuoting, Quoting idQuoting) { _nameQuoting = nameQuoting; _idQuoting = idQuoting; }
        public override int Tag => Tags.NameAndId;
        public Quoting nameQuoting => _nameQuoting;
        public Quoting idQuoting => _idQuoting;
    }

    [Serializable]
    public sealed class IdAndName : ReferenceFormat
    {
        /// <summary>
        /// The fields are stored name first, like the constructor's parameters, even though this
        /// case's name puts Id first.
        /// </summary>
        internal readonly Quoting _nameQuoting;
        internal readonly Quoting _idQuoting;
        internal IdAndName(Quoting nameQuoting, Quoting idQuoting) { _nameQuoting = nameQuoting; _idQuoting = idQuoting; }
        public override int Tag => Tags.IdAndName;
        public Quoting nameQuoting => _nameQuoting;
        public Quoting idQuoting => _idQuoting;
    }
}
