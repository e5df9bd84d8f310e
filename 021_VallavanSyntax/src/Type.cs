using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Numerics;

using Microsoft.FSharp.Core;

using Vallavan.Basis;

namespace Vallavan.Syntax;

/// <summary>
/// Represents a segment of a namespace name.
/// </summary>
[DebuggerDisplay("{DebuggerDisplay}")]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct NamespaceNameSegment : IEquatable<Identifier>, IEquatable<NamespaceNameSegment>
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string segmentText;

    /// <summary>
    /// Does not run Check, so callers must pass text that is already a valid segment: non-empty and
    /// with no space or dot.
    /// </summary>
    internal NamespaceNameSegment(string name)
    {
        segmentText = name;
    }

    /// <summary>
    /// Gets the raw name of this segment.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    internal string Name => segmentText;

    /// <summary>
    /// F# "%+A" structural formatting is used here, so the result can differ from DebuggerDisplay,
    /// which shows only the raw text.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<NamespaceNameSegment, string>>(
            new PrintfFormat<FSharpFunc<NamespaceNameSegment, string>, Unit, string, string, NamespaceNameSegment>("%+A"))
        .Invoke(this);

    public string DebuggerDisplay => segmentText;

    /// <summary>
    /// Gets the simple name of the segment.
    /// </summary>
    /// <remarks>
    /// There are no rules on the structure of <see cref="NamespaceNameSegment"/>s.
    /// They could be quoted or escaped, which cannot be represented in an F# stirng
    /// otherwise.
    /// </remarks>
    public string RawName => segmentText;

    /// <summary>
    /// Wraps the text as a one-segment name without checking it again, since it came from an
    /// existing segment.
    /// </summary>
    public NamespaceName NamespaceName => new NamespaceName([segmentText]);

    /// <summary>
    /// Hashes with OrdinalIgnoreCase so that segments equal under the case-insensitive Equals get
    /// equal hashes, e.g. "Foo" and "foo".
    /// </summary>
    public override int GetHashCode() =>
        HashCode.Combine(
            484523682,
            StringComparer.OrdinalIgnoreCase.GetHashCode(segmentText));

    public override bool Equals([NotNullWhen(true)] object? other)
    {
        if (other is NamespaceNameSegment other2)
            return ((IEquatable<NamespaceNameSegment>)this).Equals(other2);
        else return false;
    }

    /// <returns>
    /// <see langword="true" /> if the given <see cref="Identifier"/> is a valid name.
    /// </returns>
    public static bool IsValid(ReadOnlySpan<char> name) =>
        name.Length > 0 && name.IndexOfAny(' ', '.') is -1;

    /// <summary>
    /// Checks if the given <see cref="Identifier"/> is a valid name and fails if it isn't.
    /// </summary>
    public static void Check(ReadOnlySpan<char> name)
    {
        // A valid name is non-empty and has no space or dot, so "" and "a.b" both fail.
        if (IsValid(name)) return;

        // The span is turned into a string because it cannot be stored in the object array that
        // fills the %s and %P() holes.
        PrintfFormat<Unit, Unit, string, Unit, string> fmt =
            new("Invalid namespace name segment: %s%P()", new object[] { name.ToString() }, null);
        // Throws a plain Exception carrying the formatted message, and never returns normally.
        PrintfModule.PrintFormatToStringThenFail<Unit, Unit>(fmt);
    }

    /// <summary>
    /// &quot;Casts&quot; a <see cref="string"/> to an <see cref="NamespaceNameSegment"/>.
    /// </summary>
    /// <exception cref="Exception">
    /// <paramref name="name"/> is not a valid namespace name segment.
    /// </exception>
    public static NamespaceNameSegment Of(string name)
    {
        // Validation runs before construction, so an invalid name never produces a segment.
        Check(name);
        return new(name);
    }

    /// <summary>
    /// Segments compare ordinally ignoring case, and the same rule holds against an Identifier's
    /// spelling.
    /// </summary>
    bool IEquatable<NamespaceNameSegment>.Equals(NamespaceNameSegment other) =>
        StringComparer.OrdinalIgnoreCase.Equals(segmentText, other.segmentText);

    bool IEquatable<Identifier>.Equals(Identifier other) =>
        StringComparer.OrdinalIgnoreCase.Equals(segmentText, other.spelling);
}

/// <summary>
/// Represents a namespace name, which is an ordered list of <see cref="NamespaceNameSegment"/>s.
/// </summary>
[DebuggerDisplay("{DebuggerDisplay}")]
public readonly struct NamespaceName : IComparable<NamespaceName>, IComparable,
    IEquatable<QualifiedName>, IEquatable<NamespaceName>
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ImmutableArray<string> segments;

    /// <summary>
    /// Does not validate its segments. An empty array gives the global name.
    /// </summary>
    internal NamespaceName(ImmutableArray<string> names)
    {
        segments = names;
    }

    /// <summary>
    /// Gets the raw list of names.
    /// </summary>
    internal ImmutableArray<string> Names => segments;

    /// <summary>
    /// Gets the raw list of names.
    /// </summary>
    public ImmutableArray<string> RawNames => segments;

    /// <summary>
    /// Gets the length of this namespace in namespace segments.
    /// </summary>
    public int Length => segments.Length;

    /// <summary>
    /// Gets the tail of this namespace name.
    /// </summary>
    /// <returns>
    /// <see langword="null"/> if this namespace name only has one segment.
    /// </returns>
    public FSharpOption<NamespaceName> Tail =>
        segments.Length > 1
        ? FSharpOption<NamespaceName>.Some(new NamespaceName(segments.Slice(1, segments.Length - 1)))
        : null;

    /// <summary>
    /// Gets the namespace segment at the given index.
    /// </summary>
    public NamespaceNameSegment Item(int index) => new(segments[index]);

    /// <summary>
    /// Gets the root namespace segment.
    /// </summary>
    public NamespaceNameSegment RootSegment =>
        new(segments[0]);

    /// <summary>
    /// Gets the root namespace name.
    /// </summary>
    public NamespaceName Root =>
        IsRoot
        ? this
        : new([segments[0]]);

    /// <summary>
    /// Gets if this namespace name only has one segment.
    /// </summary>
    public bool IsRoot => segments.Length is 1;

    /// <summary>
    /// Gets if this is the global namespace name.
    /// </summary>
    public bool IsGlobal => segments.Length is 0;

    /// <summary>
    /// Gets the parent namespace name.
    /// </summary>
    public FSharpValueOption<NamespaceName> TryParent =>
        segments.Length > 1
        ? FSharpValueOption<NamespaceName>.NewValueSome(new NamespaceName(segments.Slice(0, segments.Length - 1)))
        : FSharpValueOption<NamespaceName>.ValueNone;

    /// <summary>
    /// Appends an additional <see cref="NamespaceNameSegment"/> to this namespace name.
    /// </summary>
    public NamespaceName Append(NamespaceNameSegment nameToAppend) =>
        new(segments.Add(nameToAppend.segmentText));

    /// <summary>
    /// Appends an additional <see cref="NamespaceNameSegment"/> to this namespace name.
    /// </summary>
    public NamespaceName Append(string nameToAppend) =>
        new(segments.Add(nameToAppend));

    /// <summary>
    /// Gets the unqualified name of the final name segment.
    /// </summary>
    public NamespaceNameSegment Unqualified =>
        new(Block.last(segments));

    /// <summary>
    /// Converts the namespace name to a <see cref="QualifiedName"/>.
    /// </summary>
    public QualifiedName QualifiedName =>
        new(Block.map(FSharpFunc<string, Identifier>.FromConverter(x => new Identifier(x)), segments));

    /// <summary>
    /// Converts this namespace name to its dotted string representation.
    /// </summary>
    public string AlString => string.Join('.', segments);

    /// <summary>
    /// Gets the dotted name shown in the debugger.
    /// </summary>
    public string DebuggerDisplay => string.Join('.', segments);

    /// <summary>
    /// Makes a comparison based on a case-sensitive lexicographical ordering by path name.
    /// </summary>
    public int OrdinalCompareTo(NamespaceName other) =>
        Seq.sequenceCompareTo<string>(
            this.segments, other.segments,
            StringComparer.Ordinal);

    public override string ToString() =>
        string.Join('.', segments);

    /// <summary>
    /// Must stay consistent with the case-insensitive Equals, so each segment is hashed with
    /// OrdinalIgnoreCase.
    /// </summary>
    public override int GetHashCode()
    {
        // This seed is the whole hash of the global name, because the loop does nothing when there
        // are no segments.
        int current = 382619;
        foreach (string name in segments)
            current = HashCode.Combine(current,
                StringComparer.OrdinalIgnoreCase.GetHashCode(name));
        return current;
    }

    public override bool Equals([NotNullWhen(true)] object? other)
    {
        if (other is NamespaceName other2)
            return ((IEquatable<NamespaceName>)this).Equals(other2);
        else return false;
    }

    /// <summary>
    /// The global namespace name (<c>global.</c>).
    /// </summary>
    public static NamespaceName Global => new([]);

    /// <summary>
    /// &quot;Casts&quot; <see cref="QualifiedName"/> to a <see cref="NamespaceName"/>.
    /// There is no <c>IsGlobal</c> on <see cref ="QualifiedName"/> so this doesn't
    /// return an <see cref="FSharpOption{T}"/>.
    /// </summary>
    public static NamespaceName Of(QualifiedName qname) =>
        new(Block.map(FSharpFunc<Identifier, string>.FromConverter(id => id.spelling), qname.parts));

    /// <summary>
    /// &quot;Casts&quot; a list of strings to a <see cref="NamespaceName"/>.
    /// There is no <c>IsGlobal</c> on <see cref ="QualifiedName"/> so this doesn't
    /// return an <see cref="FSharpOption{T}"/>.
    /// </summary>
    public static NamespaceName Of(params string[] names)
    {
        // Every segment is checked before the array is copied, so one bad segment throws and no
        // name is built. An empty array yields the global name.
        foreach (string name in names)
            NamespaceNameSegment.Check(name);
        return new(ImmutableArray.CreateRange(names));
    }

    /// <summary>
    /// Splits a compound namespace name into a list of segments.
    /// </summary>
    public static NamespaceName OfCompoundName(string namespaceName) =>
        Of(namespaceName.Split('.'));

    /// <summary>
    /// &quot;Casts&quot; a list of strings to a <see cref="NamespaceName"/>.
    /// There is no <c>IsGlobal</c> on <see cref ="QualifiedName"/> so this doesn't
    /// return an <see cref="FSharpOption{T}"/>.
    /// </summary>
    public static NamespaceName Of(ImmutableArray<string> names)
    {
        // Performs the same per-segment checks as the params overload, but keeps the given array
        // instead of copying it.
        foreach (string name in names)
            NamespaceNameSegment.Check(name);
        return new(names);
    }

    /// <summary>
    /// Order matters: a name and its own prefix never compare equal, e.g. "A.B" and "A".
    /// </summary>
    bool IEquatable<NamespaceName>.Equals(NamespaceName other)
    {
        // Get the lengths in a local for faster access

        int count = this.segments.Length;

        // Different segment counts mean different names, so this returns before any string is
        // compared.
        if (count != other.segments.Length) return false;

        // Segments are compared pairwise with OrdinalIgnoreCase, which matches GetHashCode.
        return this.segments.AsSpan().SequenceEqual(other.segments.AsSpan(),
            StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>
    /// A namespace name equals a qualified name when the parts match in order, ignoring case.
    /// </summary>
    bool IEquatable<QualifiedName>.Equals(QualifiedName other)
    {
        int xlen = this.segments.Length;
        int ylen = other.parts.Length;

        // Two empty names are equal. Unequal lengths are never equal, so the loop below can index
        // both arrays by the same i.
        switch (xlen, ylen) {
        case (0, 0):
            return true;
        case var (x, y) when x != y:
            return false;
        }

        ImmutableArray<string> x2 = this.segments;
        ImmutableArray<Identifier> y2 = other.parts;

        // Only the identifier's spelling takes part in the comparison.
        for (int i = 0; i < x2.Length; ++i)
            if (!string.Equals(x2[i], y2[i].spelling,
                StringComparison.OrdinalIgnoreCase))
                return false;
        return true;
    }

    /// <summary>
    /// Any argument that is not a NamespaceName throws, including null.
    /// </summary>
    int IComparable.CompareTo(object? other)
    {
        if (other is NamespaceName other2) return ((IComparable<NamespaceName>)this).CompareTo(other2);
        throw new ArgumentException("Cannot compare different types", nameof(other));
    }

    /// <summary>
    /// This ordering ignores case so that it agrees with Equals. OrdinalCompareTo can order "A" and
    /// "a" apart, while this treats them as equal.
    /// </summary>
    int IComparable<NamespaceName>.CompareTo(NamespaceName other) =>
        Seq.sequenceCompareTo<string>(
            this.segments, other.segments,
            StringComparer.OrdinalIgnoreCase);
}

[Sealed]
public sealed class NamespaceNameSegmentEqualityComparer
    : EqualityComparer<NamespaceNameSegment>
{
    /// <summary>
    /// One shared instance is enough, because the comparer holds no state.
    /// </summary>
    internal static int initStage;

    internal static IEqualityComparer<NamespaceNameSegment> instance =
        new NamespaceNameSegmentEqualityComparer();

    public static IEqualityComparer<NamespaceNameSegment> Instance => instance;

    /// <summary>
    /// Delegates to the struct's Equals, so comparison ignores case just as the type itself does.
    /// </summary>
    public override bool Equals(NamespaceNameSegment x, NamespaceNameSegment y) => x.Equals(y);

    public override int GetHashCode(NamespaceNameSegment x) => x.GetHashCode();
}

[Sealed]
public sealed class NamespaceNameEqualityComparer
    : EqualityComparer<NamespaceName>
{
    /// <summary>
    /// One shared instance is enough, because the comparer holds no state.
    /// </summary>
    internal static int initStage;

    internal static IEqualityComparer<NamespaceName> instance =
        new NamespaceNameEqualityComparer();

    public static IEqualityComparer<NamespaceName> Instance => instance;

    /// <summary>
    /// Delegates to the struct's Equals, so two names are equal only with the same segment count,
    /// and case is ignored.
    /// </summary>
    public override bool Equals(NamespaceName x, NamespaceName y) => x.Equals(y);

    public override int GetHashCode(NamespaceName x) => x.GetHashCode();
}

[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[RequireQualifiedAccess]
public abstract class VariableScope
{
    /// <summary>
    /// Local carries no data, so one shared instance serves every use of it. IsLocal and Tag
    /// therefore only need a type test.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly VariableScope _unique_Local = new _Local();

    internal VariableScope()
    {

    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static VariableScope NewGlobal(FSharpOption<VariableAccessModifier> item)
    {
        return new Global(item);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsGlobal => this is Global;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static VariableScope Local => _unique_Local;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsLocal => this is _Local;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => this is _Local ? 1 : 0;

    [DebuggerNonUserCode]
    [SpecialName]
    internal object __DebugDisplay()
    {
        // Only the debugger display uses this format. ToString uses plain "%+A".
        PrintfFormat<FSharpFunc<VariableScope, string>, Unit, string, string, string> format =
            new PrintfFormat<FSharpFunc<VariableScope, string>, Unit, string, string, string>("%+0.8A");
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<VariableScope, string>>(format).Invoke(this);
    }

    public override string ToString()
    {
        PrintfFormat<FSharpFunc<VariableScope, string>, Unit, string, string, VariableScope> format = new PrintfFormat<FSharpFunc<VariableScope, string>, Unit, string, string, VariableScope>("%+A");
        FSharpFunc<VariableScope, string> printer = ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<VariableScope, string>>(format);
        return printer.Invoke(this);
    }

    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(GlobalDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Global : VariableScope
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<VariableAccessModifier> item;

        /// <summary>
        /// Stores the option as given, and None is null.
        /// </summary>
        [DebuggerNonUserCode]
        internal Global(FSharpOption<VariableAccessModifier> item)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public FSharpOption<VariableAccessModifier> Item
        {
            [DebuggerNonUserCode]
            get
            {
                return item;
            }
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(LocalDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    internal class _Local : VariableScope
    {
        [DebuggerNonUserCode]
        internal _Local()
        {

        }
    }

    /// <summary>
    /// The debugger shows this view in place of a Global, exposing only its Item.
    /// </summary>
    [SpecialName]
    internal class GlobalDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Global _obj;

        [DebuggerNonUserCode]
        public GlobalDebugView(Global obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public FSharpOption<VariableAccessModifier> Item
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj.item;
            }
        }
    }

    /// <summary>
    /// Local has no fields, so this view exposes nothing.
    /// </summary>
    [SpecialName]
    internal class LocalDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly _Local _obj;

        [DebuggerNonUserCode]
        public LocalDebugView(_Local obj)
        {
            _obj = obj;
        }
    }
}
