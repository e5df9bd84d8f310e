using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
    /// <summary>
    /// A reference to an object, by number or by (qualified) name.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{DebuggerDisplay}")]
    public abstract class Reference : IEquatable<Reference>, IComparable<Reference>, IComparable
    {
        public static class Tags
        {
            public const int IdReference = 0;
            public const int NameReference = 1;
        }

        internal Reference() { }

        public abstract int Tag { get; }
        public bool IsIdReference => Tag == Tags.IdReference;
        public bool IsNameReference => Tag == Tags.NameReference;
        internal bool IsId => Tag == Tags.IdReference;
        internal bool IsQname => Tag == Tags.NameReference;
        internal int _id => ((IdReference)this).item;
        internal QualifiedName _qname => ((NameReference)this).item;

        public static Reference NewIdReference(int item) => new IdReference(item);
        public static Reference NewNameReference(QualifiedName item) => new NameReference(item);
        /// <summary>A name reference to a plain (unqualified) name.</summary>
        public static Reference NewNameReference(string name) => new NameReference(QualifiedName.Of(new Identifier(name)));

        /// <summary>The unqualified name of a name reference; ValueNone for an id.</summary>
        public FSharpValueOption<string> Name =>
            IsQname ? FSharpValueOption<string>.NewValueSome(_qname.UnqualifiedId.Name) : FSharpValueOption<string>.ValueNone;

        /// <summary>The number, or the name between double quotes where it needs quoting.</summary>
        public string FormatQuoted => IsId ? _id.ToString(System.Globalization.CultureInfo.InvariantCulture) : CalQuoting.quotedWhenRequiredWith(_qname.ToAlString(null), '"');

        public string DebuggerDisplay => IsId ? _id.ToString(System.Globalization.CultureInfo.InvariantCulture) : _qname.DebuggerDisplay;
        public string Format => DebuggerDisplay;
        public override string ToString() => DebuggerDisplay;

        public bool Equals(Reference other) =>
            other is not null && Tag == other.Tag && (IsId ? _id == other._id : _qname.Equals(other._qname));
        public override bool Equals(object obj) => obj is Reference r && Equals(r);
        public override int GetHashCode() => IsId ? HashCode.Combine(0, _id) : HashCode.Combine(1, _qname.GetHashCode());

        /// <summary>
        /// Ids sort before names; names compare part by part, ignoring case.
        /// </summary>
        public int CompareTo(Reference other)
        {
            if (other is null) return 1;
            if (Tag != other.Tag) return Tag.CompareTo(other.Tag);
            if (IsId) return _id.CompareTo(other._id);
            var a = _qname.Identifiers;
            var b = other._qname.Identifiers;
            for (var i = 0; i < Math.Min(a.Length, b.Length); i++)
            {
                var c = string.Compare(a[i].Name, b[i].Name, StringComparison.OrdinalIgnoreCase);
                if (c != 0) return c;
            }
            return a.Length.CompareTo(b.Length);
        }
        public int CompareTo(object obj) => CompareTo((Reference)obj);

        [Serializable]
        public sealed class IdReference : Reference
        {
            internal readonly int item;
            internal IdReference(int item) { this.item = item; }
            public override int Tag => Tags.IdReference;
            public int Item => item;
        }

        [Serializable]
        public sealed class NameReference : Reference
        {
            internal readonly QualifiedName item;
            internal NameReference(QualifiedName item) { this.item = item; }
            public override int Tag => Tags.NameReference;
            public QualifiedName Item => item;
        }
    }

    /// <summary>
    /// The id or the name of a reference.
    /// </summary>
    public static partial class ReferenceExtensions
    {
        public static FSharpValueOption<QualifiedName> AsQualifiedName(this Reference reference) =>
            reference is Reference.NameReference n ? FSharpValueOption<QualifiedName>.NewValueSome(n.item) : FSharpValueOption<QualifiedName>.ValueNone;

        public static FSharpValueOption<QualifiedName> ReferenceQualifiedName(this Reference reference) => AsQualifiedName(reference);

        public static FSharpValueOption<QualifiedName> TryQualifiedName(this Reference reference) => AsQualifiedName(reference);

        public static FSharpValueOption<int> ReferenceSymbol(this Reference reference) =>
            reference is Reference.IdReference i ? FSharpValueOption<int>.NewValueSome(i.item) : FSharpValueOption<int>.ValueNone;

        /// <summary>The name as written ("Sales Header"), or ValueNone for an id.</summary>
        public static FSharpValueOption<string> ValueOption(this Reference reference) =>
            reference is Reference.NameReference n ? FSharpValueOption<string>.NewValueSome(n.item.ToAlString(null)) : FSharpValueOption<string>.ValueNone;

        /// <summary>The id or the name, for logs.</summary>
        public static string ReferenceIdentity(this Reference reference) => reference.DebuggerDisplay;

        /// <summary>A copy of the reference.</summary>
        public static Reference ConvertAll(this Reference reference) =>
            reference is Reference.IdReference i ? Reference.NewIdReference(i.item) : Reference.NewNameReference(((Reference.NameReference)reference).item);
    }

    /// <summary>
    /// An object of a given type, referenced by number or name.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{DebuggerDisplay}")]
    public sealed class ObjectReference : IEquatable<ObjectReference>, IComparable<ObjectReference>, IComparable
    {
        internal readonly ObjectType type;
        internal readonly Reference reference;

        public ObjectReference(ObjectType type, Reference reference)
        {
            this.type = type;
            this.reference = reference;
        }

        public ObjectType Type => type;
        public Reference Reference => reference;
        public Reference Value => reference;
        public ObjectType ObjectType => type;
        public string TypeName => type.ToString();
        public FSharpValueOption<int> Id => reference.ReferenceSymbol();
        public int TypeSortOrder => ObjectTypeExtensions.GetSortOrder(type);

        /// <summary>
        /// Builds a numbered reference from an object type name such as "table" or "Codeunit"
        /// (case ignored); None for a name that is no object type.
        /// </summary>
        public static FSharpOption<ObjectReference> TryCreate(string typeName, int id) =>
            Enum.TryParse<ObjectType>(typeName, true, out var t) && !int.TryParse(typeName, out _)
                ? FSharpOption<ObjectReference>.Some(new ObjectReference(t, Reference.NewIdReference(id)))
                : null;

        public string DebuggerDisplay => $"{type} {reference?.DebuggerDisplay}";
        /// <summary>The reference as users read it: "Table 18".</summary>
        public string Format => DebuggerDisplay;
        public override string ToString() => DebuggerDisplay;

        public bool Equals(ObjectReference other) =>
            other is not null && type == other.type && Equals(reference, other.reference);
        public override bool Equals(object obj) => obj is ObjectReference o && Equals(o);
        public override int GetHashCode() => HashCode.Combine(type, reference);
        public bool Equals(object obj, IEqualityComparer comp) => Equals(obj);
        public int GetHashCode(IEqualityComparer comp) => GetHashCode();

        public int CompareTo(ObjectReference other)
        {
            if (other is null) return 1;
            var c = ((byte)type).CompareTo((byte)other.type);
            return c != 0 ? c : (reference is null ? (other.reference is null ? 0 : -1) : reference.CompareTo(other.reference));
        }
        public int CompareTo(object obj) => CompareTo((ObjectReference)obj);
    }

    /// <summary>
    /// An object reference that can render itself (see IFormattableObjectReferenceExtensions).
    /// </summary>
    public interface IFormattableObjectReference
    {
        ObjectType Type { get; }
        FSharpValueOption<int> Id { get; }
        FSharpValueOption<string> Name { get; }
        FSharpValueOption<QualifiedName> QualifiedName { get; }
        FSharpValueOption<IFormattableModuleReference> Module { get; }
    }

    /// <summary>
    /// The module (app) an object reference belongs to, as shown to users.
    /// </summary>
    public interface IFormattableModuleReference
    {
        Guid Id { get; }
        string Name { get; }
        string Publisher { get; }
        string Version { get; }
    }
}
