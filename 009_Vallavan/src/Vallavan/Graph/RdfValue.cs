/*
 * RdfValue is a closed set of four RDF term kinds. Each kind is a nested subclass that holds one
 * payload and passes a fixed integer tag to the base constructor. The New* factories build values
 * and the Is* properties test the kind. Equality, hashing and ordering all look at the tag first.
 * When the tags differ, ordering goes by tag alone: Uri, then BlankNode, then Literal, then
 * Triple. When the tags match, Uri and blank-node payloads are compared as strings, while literal
 * and triple payloads use their own structural members. Text output and debugger display come from
 * F# printf "%A" formatting, and the nested debug-view classes let the debugger show each payload.
 */
namespace Vallavan.Graph;

using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

/// <summary>
/// Discriminated union of RDF terms: IRI | blank node | literal | triple
/// </summary>
[Serializable]
[RequireQualifiedAccess]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class RdfValue
    : IEquatable<RdfValue>, IStructuralEquatable, IComparable<RdfValue>, IComparable, IStructuralComparable
{
    /// <summary>Gets the integer tag value.</summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>Is true if the <see cref="T:Vallavan.Graph.RdfValue" /> has case <c>Uri</c>.</summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsUri => Tag == 0;

    /// <summary>Is true if the <see cref="T:Vallavan.Graph.RdfValue" /> has case <c>BlankNode</c>.</summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsBlankNode => Tag == 1;

    /// <summary>Is true if the <see cref="T:Vallavan.Graph.RdfValue" /> has case <c>Literal</c>.</summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsLiteral => Tag == 2;

    /// <summary>Is true if the <see cref="T:Vallavan.Graph.RdfValue" /> has case <c>Triple</c>.</summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTriple => Tag == 3;

    /// <summary>Creates a new instance of <c>RdfValue</c> with case <c>Uri</c></summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static RdfValue NewUri(RdfUri item) => new Uri(item);

    /// <summary>Creates a new instance of <c>RdfValue</c> with case <c>BlankNode</c></summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static RdfValue NewBlankNode(RdfBlankNode item) => new BlankNode(item);

    /// <summary>Creates a new instance of <c>RdfValue</c> with case <c>Literal</c></summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static RdfValue NewLiteral(RdfLiteral item) => new Literal(item);

    /// <summary>Creates a new instance of <c>RdfValue</c> with case <c>Triple</c></summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static RdfValue NewTriple(RdfTriple item) => new Triple(item);

    /// <summary>
    /// Whenever this constructor is kept, the trimmer also keeps RdfValue's fields, nested case
    /// types and properties, so code that inspects the union by reflection still finds them.
    /// </summary>
    [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields
            | DynamicallyAccessedMemberTypes.NonPublicFields
            | DynamicallyAccessedMemberTypes.PublicNestedTypes
            | DynamicallyAccessedMemberTypes.NonPublicNestedTypes
            | DynamicallyAccessedMemberTypes.PublicProperties
            | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(RdfValue)
    )]
    [DebuggerNonUserCode]
    internal RdfValue(int _tag)
    {
        // The tag is written once here and never changes afterwards. The only callers are the four
        // internal case constructors, which pass 0 to 3. The switches below rely on that range,
        // since their default branch treats every other tag as Triple.
        this._tag = _tag;
    }

    /// <summary>
    /// The comparison and equality methods read the other operand's _tag directly, without a type
    /// test on the case subclass.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// This is the text that every DebuggerDisplay attribute in this file shows. It is built by the
    /// same F# structured formatter as ToString, with the format flags written in the string.
    /// </summary>
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators
            .PrintFormatToString<FSharpFunc<RdfValue, string>>(
                new PrintfFormat<FSharpFunc<RdfValue, string>, Unit, string, string, string>("%+0.8A")
            )
            .Invoke(this);

    /// <summary>Returns a string representation of the object</summary>
    public override string ToString() =>
        ExtraTopLevelOperators
            .PrintFormatToString<FSharpFunc<RdfValue, string>>(
                new PrintfFormat<FSharpFunc<RdfValue, string>, Unit, string, string, RdfValue>("%+A")
            )
            .Invoke(this);

    /// <summary>Implements <see cref="M:System.IComparable`1.CompareTo(`0)" />.</summary>
    public int CompareTo(RdfValue? obj)
    {
        // _thiz names the receiver so that each case branch can cast it to its subclass and read
        // the payload field.
        if (this is { } _thiz)
        {
            if (obj is { } _input)
            {
                // Both tags are read up front. Cases of different kinds are ordered without
                // looking at their payloads.
                var tag1 = _tag;
                var tag2 = _input._tag;
                if (tag1 == tag2)
                {
                    // Tag equals tag1 here, so both operands are the same subclass and both casts
                    // below succeed.
                    switch (Tag)
                    {
                        case 0:
                            // Ordinal comparison orders by UTF-16 code units and ignores culture.
                            // For example "B" sorts before "a" because 66 < 97.
                            return string.CompareOrdinal(
                                ((Uri)_thiz).item.UriString,
                                ((Uri)_input).item.UriString
                            );
                        // Blank nodes are ordered only by their Label strings, using the same
                        // culture-independent ordinal rule as IRIs.
                        case 1:
                            return string.CompareOrdinal(
                                ((BlankNode)_thiz).item.Label,
                                ((BlankNode)_input).item.Label
                            );
                        case 2:
                            // Literal ordering is delegated to the payload's structural CompareTo,
                            // using F#'s default generic comparer for any nested values.
                            return ((Literal)_thiz).item.CompareTo(
                                ((Literal)_input).item,
                                LanguagePrimitives.GenericComparer
                            );
                        // The default branch handles tag 3. Because the tags are limited to 0..3,
                        // only Triple values reach it.
                        default:
                            return ((Triple)_thiz).item.CompareTo(
                                ((Triple)_input).item,
                                LanguagePrimitives.GenericComparer
                            );
                    }
                }
                else
                {
                    // The difference of the tags gives the order between kinds, and callers should
                    // use only its sign. For example, Uri (0) against Literal (2) gives -2, so the
                    // Uri sorts first. The small range rules out overflow.
                    return tag1 - tag2;
                }
            }
            else
            {
                // A non-null value sorts after null.
                return 1;
            }
        }
        else
        {
            if (obj is not null)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
    }

    /// <summary>Implements <see cref="M:System.IComparable.CompareTo(System.Object)" />.</summary>
    public int CompareTo(object? obj) => this.CompareTo((RdfValue)obj!);

    /// <summary>Implements <see cref="M:System.Collections.IStructuralComparable.CompareTo(System.Object,System.Collections.IComparer)" />.</summary>
    public int CompareTo(
        object? obj,
        IComparer comp
    )
    {
        // The cast throws InvalidCastException when obj is not an RdfValue. A null obj passes
        // through and is handled as null below.
        var _input = (RdfValue)obj!;
        if (this is { } _thiz)
        {
            // Apart from the comparer being passed on, this follows the same rules as
            // CompareTo(RdfValue): order by tag, then by payload.
            if (_input is not null)
            {
                var tag1 = _tag;
                var tag2 = _input._tag;
                if (tag1 == tag2)
                {
                    switch (Tag)
                    {
                        // IRIs and blank nodes ignore comp and always compare ordinally. A
                        // caller's comparer therefore cannot make these strings case-insensitive.
                        case 0:
                            return string.CompareOrdinal(
                                ((Uri)_thiz).item.UriString,
                                ((Uri)_input).item.UriString
                            );
                        case 1:
                            return string.CompareOrdinal(
                                ((BlankNode)_thiz).item.Label,
                                ((BlankNode)_input).item.Label
                            );
                        case 2:
                            // The caller's comparer is passed to the literal payload, so it
                            // decides how nested values are ordered.
                            return ((Literal)_thiz).item.CompareTo(
                                ((Literal)_input).item,
                                comp
                            );
                        default:
                            return ((Triple)_thiz).item.CompareTo(
                                ((Triple)_input).item,
                                comp
                            );
                    }
                }
                else
                {
                    return tag1 - tag2;
                }
            }
            else
            {
                return 1;
            }
        }
        else
        {
            if (_input is not null)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
    }

    /// <summary>Implements <see cref="M:System.Collections.IStructuralEquatable.GetHashCode(System.Collections.IEqualityComparer)" />.</summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this is { } _thiz)
        {
            // num holds the case tag and is mixed into the hash. Two cases whose payloads hash the
            // same still produce different results.
            var num = 0;
            switch (Tag)
            {
                case 0:
                {
                    num = 0;
                    // The result is a fixed constant plus the payload hash plus (num << 6) + (num
                    // >> 2). For tag 0 the extra term is 0. Unchecked arithmetic lets the sum wrap
                    // around silently instead of throwing.
                    return -1640531527
                        + (
                            ((Uri)_thiz).item.GetHashCode(comp)
                            + ((num << 6) + (num >> 2))
                        );
                }
                case 1:
                {
                    // For tag 1 the extra term is 64 + 0 = 64. A blank node therefore hashes 64
                    // higher than an IRI whose payload hash is the same.
                    num = 1;
                    return -1640531527
                        + (
                            ((BlankNode)_thiz).item.GetHashCode(comp)
                            + ((num << 6) + (num >> 2))
                        );
                }
                case 2:
                {
                    // For tag 2 the extra term is 128 + 0 = 128.
                    num = 2;
                    return -1640531527
                        + (
                            ((Literal)_thiz).item.GetHashCode(comp)
                            + ((num << 6) + (num >> 2))
                        );
                }
                default:
                {
                    // For tag 3 the extra term is 192 + 0 = 192, because 3 >> 2 is 0.
                    num = 3;
                    return -1640531527
                        + (
                            ((Triple)_thiz).item.GetHashCode(comp)
                            + ((num << 6) + (num >> 2))
                        );
                }
            }
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// This uses F#'s generic equality comparer, so the default hash follows the same structural
    /// rules as the comparer-based overload. Sealing it stops a case subclass from replacing the
    /// hash while inheriting Equals.
    /// </summary>
    public sealed override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>Implements <see cref="M:System.Collections.IStructuralEquatable.Equals(System.Object,System.Collections.IEqualityComparer)" />.</summary>
    public bool Equals(
        RdfValue? obj,
        IEqualityComparer comp
    )
    {
        // This follows the same tag-first rule as comparison. Different kinds are never equal,
        // even when their payloads look alike.
        if (this is { } _thiz)
        {
            if (obj is { } _input)
            {
                var tag1 = _tag;
                var tag2 = _input._tag;
                if (tag1 == tag2)
                {
                    switch (Tag)
                    {
                        case 0:
                            // string.Equals is ordinal and case-sensitive, so "a" and "A" are
                            // different IRIs. The comp argument is not used for IRIs or blank
                            // nodes.
                            return string.Equals(
                                ((Uri)_thiz).item.UriString,
                                ((Uri)_input).item.UriString
                            );
                        case 1:
                            return string.Equals(
                                ((BlankNode)_thiz).item.Label,
                                ((BlankNode)_input).item.Label
                            );
                        case 2:
                            // Literal equality is delegated with the caller's comparer, so comp
                            // only affects literal and triple payloads.
                            return ((Literal)_thiz).item.Equals(
                                ((Literal)_input).item,
                                comp
                            );
                        default:
                            return ((Triple)_thiz).item.Equals(
                                ((Triple)_input).item,
                                comp
                            );
                    }
                }
                else
                {
                    // Different tags give false without looking at the payloads. For example, an
                    // IRI and a literal holding the same text are never equal.
                    return false;
                }
            }
            else
            {
                // A non-null value never equals null.
                return false;
            }
        }
        else
        {
            if (obj is null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>Implements <see cref="M:System.Collections.IStructuralEquatable.Equals(System.Object,System.Collections.IEqualityComparer)" />.</summary>
    public bool Equals(
        object? obj,
        IEqualityComparer comp
    )
    {
        // Any argument that is not an RdfValue, including null, gives false rather than throwing.
        if (obj is RdfValue value)
        {
            return Equals(value, comp);
        }
        return false;
    }

    /// <summary>Implements <see cref="M:System.IEquatable`1.Equals(`0)" />.</summary>
    public bool Equals(RdfValue? obj)
    {
        // This matches the comparer overload except for literals and triples, which use their
        // payload's own Equals with no comparer passed in.
        if (this is { } _thiz)
        {
            if (obj is { } _input)
            {
                var tag1 = _tag;
                var tag2 = _input._tag;
                if (tag1 == tag2)
                {
                    switch (Tag)
                    {
                        case 0:
                            return string.Equals(
                                ((Uri)_thiz).item.UriString,
                                ((Uri)_input).item.UriString
                            );
                        case 1:
                            return string.Equals(
                                ((BlankNode)_thiz).item.Label,
                                ((BlankNode)_input).item.Label
                            );
                        case 2:
                            // Literals use the payload's own equality here, with no comparer,
                            // unlike the comparer-based overload above.
                            return ((Literal)_thiz).item.Equals(((Literal)_input).item);
                        default:
                            return ((Triple)_thiz).item.Equals(((Triple)_input).item);
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            if (obj is null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// The `as` cast turns any other type into null. A non-null receiver then returns false through
    /// the null check in Equals(RdfValue).
    /// </summary>
    public sealed override bool Equals(object? obj)
    {
        return Equals(obj as RdfValue);
    }

    /// <summary>Represents the union type RdfValue with union case RdfValue.Uri</summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(UriDebugView))]
    public class Uri : RdfValue
    {
        /// <summary>
        /// This is the IRI payload. It is fixed at construction and exposed read-only through Item,
        /// and the comparison and equality methods read it directly.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly RdfUri item;

        /// <summary>
        /// The constructor is internal, so code outside the assembly obtains this case through
        /// NewUri. Its base(0) call ties the case to tag 0, which IsUri and every switch above
        /// depend on.
        /// </summary>
        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields
                | DynamicallyAccessedMemberTypes.NonPublicFields
                | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(RdfValue)
        )]
        [DebuggerNonUserCode]
        internal Uri(RdfUri item) : base(0)
        {
            this.item = item;
        }

        /// <summary>Get the data for RdfValue.Uri</summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public RdfUri Item => item;
    }

    /// <summary>Represents the union type RdfValue with union case RdfValue.BlankNode</summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(BlankNodeDebugView))]
    public class BlankNode : RdfValue
    {
        /// <summary>
        /// This is the blank-node payload. Its Label is the only part that ordering and equality
        /// use.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly RdfBlankNode item;

        /// <summary>
        /// The base(1) call ties this case to tag 1. A blank node therefore sorts after every IRI
        /// and before every literal.
        /// </summary>
        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields
                | DynamicallyAccessedMemberTypes.NonPublicFields
                | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(RdfValue)
        )]
        [DebuggerNonUserCode]
        internal BlankNode(RdfBlankNode item) : base(1)
        {
            this.item = item;
        }

        /// <summary>Get the data for RdfValue.BlankNode</summary>
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public RdfBlankNode Item => item;
    }

    /// <summary>Represents the union type RdfValue with union case RdfValue.Literal</summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(LiteralDebugView))]
    public class Literal : RdfValue
    {
        /// <summary>
        /// This is the literal payload. Comparison, equality and hashing all pass it on to its own
        /// structural members.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly RdfLiteral item;

        /// <summary>
        /// The base(2) call ties this case to tag 2, which IsLiteral and the case-2 branches rely
        /// on.
        /// </summary>
        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields
                | DynamicallyAccessedMemberTypes.NonPublicFields
                | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(RdfValue)
        )]
        [DebuggerNonUserCode]
        internal Literal(RdfLiteral item) : base(2)
        {
            this.item = item;
        }

        /// <summary>Get the data for RdfValue.Literal</summary>
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public RdfLiteral Item => item;
    }

    /// <summary>Represents the union type RdfValue with union case RdfValue.Triple</summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(TripleDebugView))]
    public class Triple : RdfValue
    {
        /// <summary>
        /// This is the nested-triple payload. It is compared and hashed through its own structural
        /// members, so a triple term can contain further RdfValues.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly RdfTriple item;

        /// <summary>
        /// The base(3) call ties this case to tag 3. Triples sort after every other kind and take
        /// the default branch of each switch.
        /// </summary>
        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields
                | DynamicallyAccessedMemberTypes.NonPublicFields
                | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(RdfValue)
        )]
        [DebuggerNonUserCode]
        internal Triple(RdfTriple item) : base(3)
        {
            this.item = item;
        }

        /// <summary>Get the data for RdfValue.Triple</summary>
        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public RdfTriple Item => item;
    }

    /// <summary>Debugger view of case <c>Uri</c>.</summary>
    internal class UriDebugView
    {
        /// <summary>
        /// The debugger builds this view from the Uri instance named in DebuggerTypeProxy. It shows
        /// Item in place of the hidden payload field.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Uri _obj;

        [DebuggerNonUserCode]
        public UriDebugView(Uri obj)
        {
            _obj = obj;
        }

        /// <summary>
        /// Item reads the internal field directly, so the debugger shows exactly the stored
        /// payload.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public RdfUri Item => _obj.item;
    }

    /// <summary>Debugger view of case <c>BlankNode</c>.</summary>
    internal class BlankNodeDebugView
    {
        /// <summary>
        /// This is the BlankNode instance the debugger is inspecting. The view keeps it only to
        /// read its payload.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal BlankNode _obj;

        [DebuggerNonUserCode]
        public BlankNodeDebugView(BlankNode obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public RdfBlankNode Item => _obj.item;
    }

    /// <summary>Debugger view of case <c>Literal</c>.</summary>
    internal class LiteralDebugView
    {
        /// <summary>
        /// This is the Literal instance the debugger is inspecting. Item exposes its stored
        /// payload.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Literal _obj;

        [DebuggerNonUserCode]
        public LiteralDebugView(Literal obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public RdfLiteral Item => _obj.item;
    }

    /// <summary>Debugger view of case <c>Triple</c>.</summary>
    internal class TripleDebugView
    {
        /// <summary>
        /// This is the Triple instance the debugger is inspecting. Item exposes the nested triple
        /// without going through the case class's own display.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Triple _obj;

        [DebuggerNonUserCode]
        public TripleDebugView(Triple obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public RdfTriple Item => _obj.item;
    }
}
