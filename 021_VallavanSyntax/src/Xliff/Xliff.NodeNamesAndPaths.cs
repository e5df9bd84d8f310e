/*
 * Defines value types that identify XLIFF nodes by kind together with a name or a hash, and a
 * pooled builder that joins node names into path strings. Names and hashes compare and hash with
 * OrdinalIgnoreCase, and kinds compare through FSharp.Core generic equality. XliffPathBuilder
 * keeps an ordered list of node names that Append trims when a node unique within its object
 * arrives, and TryToString renders that list with each name either raw or passed through
 * XliffHash.Of. XliffPathBuilderPoolPolicy supplies builders to a Microsoft.Extensions.ObjectPool
 * pool and empties both the list and the StringBuilder whenever one is returned.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Extensions.ObjectPool;
using Microsoft.FSharp.Core;
using Vallavan;
using Vallavan.Syntax;

namespace Vallavan.Syntax.Xliff
{
    /// <summary>
    /// Wraps one preformatted name; equality and hashing ignore letter case, so names differing
    /// only in case act as the same key.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct XliffHashedNodeName : IEquatable<XliffHashedNodeName>
    {
        internal readonly string name;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Name => name;

        public XliffHashedNodeName(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<XliffHashedNodeName, string>, Unit, string, string, XliffHashedNodeName>("%+A")).Invoke(this);
        }

        public override int GetHashCode()
        {
            // Uses OrdinalIgnoreCase to stay consistent with Equals; the comparer throws
            // ArgumentNullException when name is null, as it is in default(XliffHashedNodeName).
            return StringComparer.OrdinalIgnoreCase.GetHashCode(name);
        }

        public override bool Equals(object other)
        {
            if (other is XliffHashedNodeName otherName)
            {
                return ((IEquatable<XliffHashedNodeName>)this).Equals(otherName);
            }
            return false;
        }

        public static FSharpValueOption<XliffHashedNodeName> TryFromNamedType(ObjectType objectType, string objectName)
        {
            // Returns ValueNone when the object type has no XLIFF node kind. Otherwise the name is
            // the kind's text, a space, and XliffHash.Of(objectName), so kind K with hash H gives
            // "K H".
            FSharpValueOption<XliffNodeKind> node = XliffObjectType.TryObjectTypeToXliffNodeKind(objectType);
            if (node.IsNone)
            {
                return FSharpValueOption<XliffHashedNodeName>.ValueNone;
            }
            string hash = XliffHash.Of(objectName);
            return FSharpValueOption<XliffHashedNodeName>.NewValueSome(new XliffHashedNodeName($"{node.Value} {hash}"));
        }

        public static FSharpValueOption<XliffHashedNodeName> TryFromNameRef(ObjectReference objectRef)
        {
            // Takes the type and the name value from the reference.
            return TryFromNamedType(
                objectRef.Type,
                objectRef.Reference.Name.Value);
        }

        bool IEquatable<XliffHashedNodeName>.Equals(XliffHashedNodeName other)
        {
            return StringComparer.OrdinalIgnoreCase.Equals(name, other.name);
        }
    }

    /// <summary>
    /// Pairs a kind with a readable name; two values are equal when their kinds are equal and their
    /// names match ignoring case.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct XliffNodeName : IEquatable<XliffNodeName>
    {
        internal readonly XliffNodeKind kind;
        internal readonly string name;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public XliffNodeKind Kind => kind;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Name => name;

        /// <summary>
        /// Recomputes XliffHash.Of on every read, producing "kind hash"; DebugTranslationKey has
        /// the same shape with the name left unhashed.
        /// </summary>
        public string TranslationKey => $"{kind} {XliffHash.Of(name)}";

        public string DebugTranslationKey => $"{kind} {name}";

        public XliffNodeName(XliffNodeKind kind, string name)
        {
            this.kind = kind;
            this.name = name;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<XliffNodeName, string>, Unit, string, string, XliffNodeName>("%+A")).Invoke(this);
        }

        public override int GetHashCode()
        {
            // Combines the kind's hash with a case-insensitive name hash, so names differing only
            // in case fall in the same bucket, matching Equals.
            return HashCode.Combine(
                kind.GetHashCode(),
                StringComparer.OrdinalIgnoreCase.GetHashCode(name));
        }

        public override bool Equals(object other)
        {
            if (other is XliffNodeName otherName)
            {
                return ((IEquatable<XliffNodeName>)this).Equals(otherName);
            }
            return false;
        }

        bool IEquatable<XliffNodeName>.Equals(XliffNodeName other)
        {
            return kind.Equals((object)other.kind, LanguagePrimitives.GenericEqualityComparer)
                && StringComparer.OrdinalIgnoreCase.Equals(name, other.name);
        }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public sealed partial class XliffPathBuilder
    {
        /// <summary>
        /// Path segments in order: Append adds to and trims the list, and TryToString reads it.
        /// </summary>
        internal List<XliffNodeName> names;
        /// <summary>
        /// Scratch buffer reused by every TryToString call on this builder.
        /// </summary>
        internal StringBuilder sb;

        public void Append(XliffNodeName name)
        {
            FSharpValueOption<bool> unique = name.kind.IsUniqueWithinObject;
            // A kind reporting ValueSome true may appear only once per object path. If the path
            // starts with an object-type node, everything after that node is dropped; otherwise
            // the whole path is dropped. For example, [O, A, B] with O an object-type kind becomes
            // [O, U] when a unique U is appended, and [A, B] becomes [U]. ValueNone, false or an
            // empty list leave the path as it is before the name is added.
            if (unique.IsSome && unique.Value && names.Count > 0)
            {
                if (names[0].kind.IsObjectType)
                {
                    // Truncate any names not part of the object
                    names.RemoveRange(1, names.Count - 1);
                }
                else
                {
                    names.Clear();
                }
            }

            names.Add(name);
        }

        public FSharpValueOption<string> TryToString(bool hashed)
        {
            sb.Clear();
            foreach (XliffNodeName name in names)
            {
                // The separator test reads sb, not the loop index; sb is cleared before the loop.
                // The pool policy clears sb on return.
                if (sb.Length > 0)
                {
                    sb.Append(" - ");
                }
                // Each segment is the kind's text, a space and the name, raw or hashed; kinds K1
                // and K2 with raw names x and y render as "K1 x - K2 y".
                sb.Append(name.kind);
                sb.Append(" ");
                sb.Append(hashed ? XliffHash.Of(name.name) : name.name);
            }

            // An empty path gives ValueNone rather than an empty string.
            if (sb.Length > 0)
            {
                return FSharpValueOption<string>.NewValueSome(sb.ToString());
            }
            return FSharpValueOption<string>.ValueNone;
        }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public readonly struct XliffPathBuilderPoolPolicy : IPooledObjectPolicy<XliffPathBuilder>
    {
        XliffPathBuilder IPooledObjectPolicy<XliffPathBuilder>.Create()
        {
            // Called by the pool only when it has no idle builder to hand out.
            return new XliffPathBuilder(100);
        }

        bool IPooledObjectPolicy<XliffPathBuilder>.Return(XliffPathBuilder builder)
        {
            // Empties the path list as well as the buffer so the next renter starts with no
            // segments; returning true lets the pool keep the builder for reuse.
            builder.names.Clear();
            builder.sb.Clear();
            return true;
        }
    }

    /// <summary>
    /// Pairs a kind with a hash that has already been computed; hash text compares ignoring case,
    /// so hashes differing only in letter case count as equal.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct XliffNodeHash : IEquatable<XliffNodeHash>
    {
        internal readonly XliffNodeKind kind;
        internal readonly string hash;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public XliffNodeKind Kind => kind;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Hash => hash;

        public XliffNodeHash(XliffNodeKind kind, string hash)
        {
            this.kind = kind;
            this.hash = hash;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<XliffNodeHash, string>, Unit, string, string, XliffNodeHash>("%+A")).Invoke(this);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(kind.GetHashCode(), StringComparer.OrdinalIgnoreCase.GetHashCode(hash));
        }

        public override bool Equals(object other)
        {
            if (other is XliffNodeHash otherHash)
            {
                return ((IEquatable<XliffNodeHash>)this).Equals(otherHash);
            }
            return false;
        }

        bool IEquatable<XliffNodeHash>.Equals(XliffNodeHash other)
        {
            return kind.Equals((object)other.kind, LanguagePrimitives.GenericEqualityComparer)
                && StringComparer.OrdinalIgnoreCase.Equals(hash, other.hash);
        }
    }
}
