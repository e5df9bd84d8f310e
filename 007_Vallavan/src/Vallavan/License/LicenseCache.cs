// LicenseCache + LicenseFileStamp — stat-based reuse of the last evaluation.
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace Vallavan.License;

/// <summary>
/// Last-evaluate cache: <see cref="Stamp"/> records the file state the cached text, facts and status were read from.
/// </summary>
[Serializable]
[NoEquality]
[NoComparison]
[CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
internal sealed class LicenseCache
{
    /// <summary>
    /// Backing field for Stamp. It is an F# option, so an entry built with no stamp holds None
    /// here, which is null at runtime, rather than a LicenseFileStamp.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<LicenseFileStamp> stamp;

    /// <summary>
    /// Backing field for Code. The constructor sets it together with facts and status, so that all
    /// three describe the same read of the file.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string code;

    /// <summary>
    /// Backing field for Facts, which is parsed from the same text that is stored in code.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal LicenseFacts facts;

    /// <summary>
    /// Backing field for Status, which is derived from facts rather than read from disk directly.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal PrismLicenseStatus status;

    /// <summary>File stamp taken when the cache entry was built.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    internal FSharpOption<LicenseFileStamp> Stamp
    {
        // Returns the stored option as is. Callers must handle None as well as a Missing or
        // Present stamp.
        [DebuggerNonUserCode] get => stamp;
    }

    /// <summary>Raw license file text from disk.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    internal string Code
    {
        [DebuggerNonUserCode] get => code;
    }

    /// <summary>Artifact semantics for the same file text as <see cref="Code" />.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    internal LicenseFacts Facts
    {
        [DebuggerNonUserCode] get => facts;
    }

    /// <summary>
    /// Prism enforcement level derived from <see cref="Facts" />.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    internal PrismLicenseStatus Status
    {
        [DebuggerNonUserCode] get => status;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="T:Vallavan.License.LicenseCache" /> class.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LicenseCache))]
    internal LicenseCache(FSharpOption<LicenseFileStamp> stamp, string code, LicenseFacts facts, PrismLicenseStatus status)
    {
        // No argument is checked here, so a null code or facts is stored unchanged and only
        // surfaces when a caller reads it.
        this.stamp = stamp;
        this.code = code;
        this.facts = facts;
        this.status = status;
    }

    /// <inheritdoc/>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<LicenseCache, string>, Unit, string, string, LicenseCache>("%+A")).Invoke(this);
}

/// <summary>File mtime + byte length, or <see cref="Missing" /> when the path is not present.</summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[RequireQualifiedAccess]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
internal abstract class LicenseFileStamp : IEquatable<LicenseFileStamp>, IStructuralEquatable, IComparable<LicenseFileStamp>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The one shared instance of the Missing case. Every call to Missing returns this object, so
    /// creating a Missing stamp never allocates.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly LicenseFileStamp _unique_Missing = new LicenseFileStamp._Missing();

    /// <summary>
    /// Initializes a new instance of the <see cref="T:Vallavan.License.LicenseFileStamp" /> class.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LicenseFileStamp))]
    [DebuggerNonUserCode]
    internal LicenseFileStamp()
    { }

    /// <summary>The license file is not present.</summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static LicenseFileStamp Missing
    {
        // Returns the shared singleton. Equals does not depend on this sharing, because it
        // compares by Tag.
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode]
        get => _unique_Missing;
    }

    /// <summary>True when <see cref="Missing" />.</summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool IsMissing
    {
        // Tests the runtime type, so any _Missing instance counts as missing, not only the
        // singleton.
        [DebuggerNonUserCode] get => this is LicenseFileStamp._Missing;
    }

    /// <summary>Creates a stamp for a present file.</summary>
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    internal static LicenseFileStamp NewPresent(DateTime _lastWriteUtc, long _length) => new LicenseFileStamp.Present(_lastWriteUtc, _length);

    /// <summary>True when the file is present.</summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool IsPresent
    {
        // Tests the runtime type, so it is true for every Present instance whatever its time and
        // length.
        [DebuggerNonUserCode] get => this is LicenseFileStamp.Present;
    }

    /// <summary>0 for Missing, 1 for Present.</summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int Tag
    {
        // Derived from the runtime type: Present gives 1 and any other case gives 0. CompareTo,
        // Equals and the Missing branch of GetHashCode all rely on this value.
        [DebuggerNonUserCode] get => this is LicenseFileStamp.Present ? 1 : 0;
    }

    /// <summary>
    /// Called by the DebuggerDisplay attribute on this type and its cases. It renders the stamp
    /// with the F# structured format "%+0.8A".
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<LicenseFileStamp, string>, Unit, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// The case for a path that is not present. It carries no data, so all instances of it are
    /// interchangeable.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(LicenseFileStamp.MissingDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    internal class _Missing : LicenseFileStamp
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LicenseFileStamp))]
        [DebuggerNonUserCode]
        internal _Missing()
            : base()
        { }
    }

    /// <summary>
    /// The case for a present file. Two Present stamps count as the same only when both the last
    /// write time and the length match.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(LicenseFileStamp.PresentDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    internal class Present : LicenseFileStamp
    {
        /// <summary>
        /// Readonly, so a stamp cannot change after it is built, and its hash code stays stable.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DateTime _lastWriteUtc;

        /// <summary>
        /// The byte length, compared after the time in CompareTo and checked alongside it in
        /// Equals.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly long _length;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LicenseFileStamp))]
        [DebuggerNonUserCode]
        internal Present(DateTime _lastWriteUtc, long _length)
            : base()
        {
            // Both values are stored unchecked, so a negative length or an unspecified DateTime
            // kind is kept as given.
            this._lastWriteUtc = _lastWriteUtc;
            this._length = _length;
        }

        /// <summary>Last write time of the file, in UTC.</summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        internal DateTime lastWriteUtc
        {
            [DebuggerNonUserCode] get => _lastWriteUtc;
        }

        /// <summary>File length in bytes.</summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
        internal long length
        {
            [DebuggerNonUserCode] get => _length;
        }
    }

    /// <summary>
    /// A debugger proxy for the Missing case. It exposes no members because the case has no data.
    /// </summary>
    [SpecialName]
    internal class MissingDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal LicenseFileStamp._Missing _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LicenseFileStamp))]
        [DebuggerNonUserCode]
        public MissingDebugView(LicenseFileStamp._Missing obj)
        {
            _obj = obj;
        }
    }

    /// <summary>
    /// A debugger proxy for the Present case. It shows the time and length through public
    /// properties in place of the hidden fields.
    /// </summary>
    [SpecialName]
    internal class PresentDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal LicenseFileStamp.Present _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LicenseFileStamp))]
        [DebuggerNonUserCode]
        public PresentDebugView(LicenseFileStamp.Present obj)
        {
            _obj = obj;
        }

        /// <summary>Last write time of the file, in UTC.</summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public DateTime lastWriteUtc
        {
            [DebuggerNonUserCode] get => _obj._lastWriteUtc;
        }

        /// <summary>File length in bytes.</summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
        public long length
        {
            [DebuggerNonUserCode] get => _obj._length;
        }
    }

    /// <inheritdoc/>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<LicenseFileStamp, string>, Unit, string, string, LicenseFileStamp>("%+A")).Invoke(this);

    /// <inheritdoc/>
    public int CompareTo(LicenseFileStamp obj)
    {
        // A null argument sorts before any stamp, so comparing a stamp with null returns 1.
        if (obj is null)
        {
            return 1;
        }

        // Tags are only 0 or 1, so the subtraction below cannot overflow. For example, Missing
        // compared with Present gives 0 - 1 = -1, so Missing sorts first.
        int thisTag = Tag;
        int objTag = obj.Tag;
        if (thisTag != objTag)
        {
            return thisTag - objTag;
        }

        // When both stamps are Present, they are ordered by last write time and the length breaks
        // ties. For example, equal times with lengths 100 and 200 give -1.
        if (this is LicenseFileStamp.Present left && obj is LicenseFileStamp.Present right)
        {
            // DateTime.Compare looks only at ticks, so two times with the same ticks but different
            // Kind compare as equal.
            int c = DateTime.Compare(left._lastWriteUtc, right._lastWriteUtc);
            return c != 0 ? c : left._length.CompareTo(right._length);
        }

        // This is reached only when both stamps are Missing, which counts as equal.
        return 0;
    }

    /// <inheritdoc/>
    public int CompareTo(object obj) => CompareTo((LicenseFileStamp)obj);

    /// <inheritdoc/>
    public int CompareTo(object obj, IComparer comp)
    {
        // The comparer is ignored. A non-stamp argument throws InvalidCastException, while null
        // passes the cast and yields 1.
        LicenseFileStamp licenseFileStamp = (LicenseFileStamp)obj;
        return CompareTo(licenseFileStamp);
    }

    /// <inheritdoc/>
    public int GetHashCode(IEqualityComparer comp)
    {
        // Mixes the length and then the time into a seed of 1. Each step adds the constant to the
        // new value plus a shifted copy of the running hash, so swapping the values changes the
        // result.
        if (this is LicenseFileStamp.Present present)
        {
            int hash = 1;
            hash = -1640531527 + (present._length.GetHashCode() + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTime>(comp, present._lastWriteUtc) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        // Missing hashes to its tag, 0. Every Missing stamp therefore shares one hash, which is
        // consistent with Equals treating them as equal.
        return Tag;
    }

    /// <inheritdoc/>
    public override sealed int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The comparer is ignored, and the call defers to the typed Equals, so structural and plain
    /// equality always agree.
    /// </summary>
    internal bool Equals(LicenseFileStamp obj, IEqualityComparer comp) => Equals(obj);

    /// <inheritdoc/>
    public bool Equals(object obj, IEqualityComparer comp) => obj is LicenseFileStamp other && this.Equals(other, comp);

    /// <inheritdoc/>
    public bool Equals(LicenseFileStamp obj)
    {
        // Null or a different case is unequal. This keeps a Missing stamp from ever matching a
        // Present one.
        if (obj is null || Tag != obj.Tag)
        {
            return false;
        }

        // DateTime.Equals compares ticks only, so a change of Kind alone does not make two stamps
        // differ. Any change in time or length does.
        if (this is LicenseFileStamp.Present left && obj is LicenseFileStamp.Present right)
        {
            return DateTime.Equals(left._lastWriteUtc, right._lastWriteUtc) && left._length == right._length;
        }

        // This is reached only when both stamps are Missing, and they have no data to compare.
        return true;
    }

    /// <inheritdoc/>
    public override sealed bool Equals(object obj) => obj is LicenseFileStamp other && this.Equals(other);
}
