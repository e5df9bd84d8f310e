/*
 * Represents one piece of symbol metadata as exactly one of four cases: an application GUID, a
 * name, a publisher or a version string. It is laid out as an F# union, with an abstract base that
 * holds an integer tag and one nested subclass per case that holds a single item. Outside this
 * assembly, values can only be built through the static New* factories, because the constructors
 * are internal. Callers test the case with the Is* properties or Tag, then cast to the nested
 * class to read Item. Equality and ordering compare the tag first and the payload only after that,
 * while hashing is handed to SymbolParsing.ObjectTypeRegistry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace Vallavan.SymbolReference.Parser;

/// <summary>
/// Abstract base for the four cases. RequireQualifiedAccess means F# callers must write the case
/// names through the type name. The class implements both the generic and the structural equality
/// and comparison interfaces, so values can serve as keys in F# maps and sets and in ordinary .NET
/// collections.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[RequireQualifiedAccess]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class SymbolMetadata : IEquatable<SymbolMetadata>, IStructuralEquatable, IComparable<SymbolMetadata>, IComparable, IStructuralComparable {
    /// <summary>
    /// Case discriminator fixed by each subclass constructor: AppId 0, Name 1, Publisher 2, Version
    /// 3. Comparison and equality read this field directly rather than checking the runtime type.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;
    /// <summary>
    /// Only the nested case classes call this constructor, and each passes its own fixed tag. The
    /// DynamicDependency attribute keeps the fields, nested types and properties from being removed
    /// by trimming, since F# reflection and printing reach them by reflection.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SymbolMetadata))]
    [DebuggerNonUserCode]
    internal SymbolMetadata(int _tag) {
        this._tag = _tag;
    }

    /// <summary>
    /// Factory for tag 0. The Guid is stored by value, so later changes to the caller's variable
    /// have no effect on the stored item.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerNonUserCode]
    public static SymbolMetadata NewAppId(Guid item) {
        return new SymbolMetadata.AppId(item);
    }

    /// <summary>
    /// True exactly when Tag is 0. Check this before casting to SymbolMetadata.AppId, or the cast
    /// throws InvalidCastException.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsAppId {
        [DebuggerNonUserCode]
        get {
            return Tag == 0;
        }
    }
    /// <summary>
    /// Factory for tag 1. The string is stored as given, including null, and no validation is done.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    public static SymbolMetadata NewName(string item) {
        return new SymbolMetadata.Name(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsName {
        [DebuggerNonUserCode]
        get {
            return Tag == 1;
        }
    }
    /// <summary>
    /// Factory for tag 2. It stores the string unchecked, just as NewName does.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    [DebuggerNonUserCode]
    public static SymbolMetadata NewPublisher(string item) {
        return new SymbolMetadata.Publisher(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsPublisher {
        [DebuggerNonUserCode]
        get {
            return Tag == 2;
        }
    }
    /// <summary>
    /// Factory for tag 3. The version is kept as raw text, not parsed, so ordering between versions
    /// is textual (see CompareTo).
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    [DebuggerNonUserCode]
    public static SymbolMetadata NewVersion(string item) {
        return new SymbolMetadata.Version(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsVersion {
        [DebuggerNonUserCode]
        get {
            return Tag == 3;
        }
    }
    /// <summary>
    /// Public view of _tag, and the value that the switch statements in CompareTo and Equals
    /// dispatch on.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag {
        [DebuggerNonUserCode]
        get {
            return _tag;
        }
    }
    /// <summary>
    /// Backs the DebuggerDisplay attribute on the base and on every case class. It formats the
    /// value with F# structured printing, using a different format string from the one ToString
    /// uses.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() {
        var format = new PrintfFormat<
          FSharpFunc<SymbolMetadata, string>,
          Unit,
          string,
          string,
          string
        >("%+0.8A");
        return ExtraTopLevelOperators.PrintFormatToString(format).Invoke(this);
    }

    /// <summary>
    /// Uses F# %+A structured formatting, so the output shows the case name followed by its item
    /// rather than the .NET type name.
    /// </summary>
    public override string ToString() {
        var format = new PrintfFormat<
          FSharpFunc<SymbolMetadata, string>,
          Unit,
          string,
          string,
          SymbolMetadata
        >("%+A");
        return ExtraTopLevelOperators.PrintFormatToString(format).Invoke(this);
    }

    /// <summary>
    /// Orders values first by case and then by payload. As a result, every AppId sorts before every
    /// Name, every Name before every Publisher, and every Publisher before every Version, whatever
    /// their contents. A null argument sorts before any value, so this method returns 1 for it.
    /// </summary>
    public int CompareTo(SymbolMetadata obj) {
        if (this == null) {
            return !((SymbolMetadata) obj == null) ? -1 : 0;
        } else if ((SymbolMetadata) obj == null) {
            return 1;
        } else {
            int i = this._tag;
            int n = ((SymbolMetadata) obj)._tag;
            // Only values of the same case reach the payload comparison, which keeps the casts
            // below from failing.
            if (i == n) {
                switch (this.Tag) {
                    case 1: {
                            SymbolMetadata.Name left = (SymbolMetadata.Name) this;
                            SymbolMetadata.Name right = (SymbolMetadata.Name) obj;

                            // Ordinal comparison, so the result depends on UTF-16 code units, not
                            // on culture. For example, "Z" sorts before "a", and a null item sorts
                            // before any non-null item.
                            return string.CompareOrdinal(left.item, right.item);
                        }
                    case 2: {
                            SymbolMetadata.Publisher left = (SymbolMetadata.Publisher) this;
                            SymbolMetadata.Publisher right = (SymbolMetadata.Publisher) obj;

                            return string.CompareOrdinal(left.item, right.item);
                        }
                    case 3: {
                            SymbolMetadata.Version left = (SymbolMetadata.Version) this;
                            SymbolMetadata.Version right = (SymbolMetadata.Version) obj;

                            // The version strings are compared as text, not as numbers. For
                            // example, "10.0" sorts before "9.0" because '1' is less than '9'.
                            return string.CompareOrdinal(left.item, right.item);
                        }
                    // Tag 0 and any unexpected tag both go through the AppId cast. A value whose
                    // tag does not match its class would throw here instead of being compared.
                    case 0:
                    default: {
                            SymbolMetadata.AppId left = (SymbolMetadata.AppId) this;
                            SymbolMetadata.AppId right = (SymbolMetadata.AppId) obj;

                            // The GUIDs are compared through F# generic comparison using the
                            // default generic comparer. This method does not accept a comparer,
                            // unlike the IComparer overload.
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Guid>(LanguagePrimitives.GenericComparer, left.item, right.item);
                        }
                }
            }

            // The tags differ here, so their difference gives the order. For example, Name (1)
            // against Version (3) returns -2, and Version against AppId (0) returns 3.
            return i - n;
        }
    }

    /// <summary>
    /// Non-generic entry point for IComparable. An argument that is not a SymbolMetadata throws
    /// InvalidCastException here. A null argument passes through the cast and yields 1.
    /// </summary>
    public int CompareTo(object obj) =>
          this.CompareTo((SymbolMetadata) obj);

    /// <summary>
    /// Structural comparison for IStructuralComparable. It follows the same rules as
    /// CompareTo(SymbolMetadata), except that only the GUID case uses the supplied comparer. Name,
    /// Publisher and Version items are always compared ordinally, whatever comparer is passed.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
        // The cast comes first, so an argument that is not a SymbolMetadata throws
        // InvalidCastException before any null check runs.
        SymbolMetadata other = (SymbolMetadata) obj;
        if (this == null) {
            return !((SymbolMetadata) obj == null) ? -1 : 0;
        } else if ((SymbolMetadata) obj == null) {
            return 1;
        } else {
            int i = this._tag;
            int n = other._tag;
            if (i == n) {
                switch (this.Tag) {
                    case 1: {
                            SymbolMetadata.Name left = (SymbolMetadata.Name) this;
                            SymbolMetadata.Name right = (SymbolMetadata.Name) other;

                            return string.CompareOrdinal(left.item, right.item);
                        }
                    case 2: {
                            SymbolMetadata.Publisher left = (SymbolMetadata.Publisher) this;
                            SymbolMetadata.Publisher right = (SymbolMetadata.Publisher) other;

                            return string.CompareOrdinal(left.item, right.item);
                        }
                    case 3: {
                            SymbolMetadata.Version left = (SymbolMetadata.Version) this;
                            SymbolMetadata.Version right = (SymbolMetadata.Version) other;

                            return string.CompareOrdinal(left.item, right.item);
                        }
                    case 0:
                    default: {
                            SymbolMetadata.AppId left = (SymbolMetadata.AppId) this;
                            SymbolMetadata.AppId right = (SymbolMetadata.AppId) other;

                            // comp is used here only, and it decides how two AppId GUIDs are
                            // ordered.
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Guid>(comp, left.item, right.item);
                        }
                }
            }

            return i - n;
        }
    }

    /// <summary>
    /// The hash for a non-null value comes from
    /// SymbolParsing.ObjectTypeRegistry.HashSymbolMetadata, which receives the comparer and this
    /// value. That hash has to agree with Equals(SymbolMetadata, IEqualityComparer) for hashed
    /// collections to find matching values.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) =>
          this == null ? 0 : SymbolParsing.ObjectTypeRegistry.HashSymbolMetadata(comp, this, null);

    /// <summary>
    /// Sealed so the case classes cannot change hashing. It passes the F# generic equality
    /// comparer, so it matches the structural overload.
    /// </summary>
    public sealed override int GetHashCode() =>
          this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Two values are equal only when their tags match and their payloads are equal. A Name and a
    /// Publisher holding the same text are therefore never equal. A null argument returns false.
    /// </summary>
    public bool Equals(SymbolMetadata obj, IEqualityComparer comp) {
        if (this == null) {
            return (SymbolMetadata) obj == null;
        } else if ((SymbolMetadata) obj == null) {
            return false;
        } else if (this._tag == ((SymbolMetadata) obj)._tag) {
            switch (this.Tag) {
                case 1: {
                        SymbolMetadata.Name left = (SymbolMetadata.Name) this;
                        SymbolMetadata.Name right = (SymbolMetadata.Name) obj;

                        // Ordinal, case-sensitive string equality. For example, "App" and "app"
                        // differ, and two null items are equal.
                        return string.Equals(left.item, right.item);
                    }
                case 2: {
                        SymbolMetadata.Publisher left = (SymbolMetadata.Publisher) this;
                        SymbolMetadata.Publisher right = (SymbolMetadata.Publisher) obj;

                        return string.Equals(left.item, right.item);
                    }
                case 3: {
                        SymbolMetadata.Version left = (SymbolMetadata.Version) this;
                        SymbolMetadata.Version right = (SymbolMetadata.Version) obj;

                        return string.Equals(left.item, right.item);
                    }
                case 0:
                default: {
                        SymbolMetadata.AppId left = (SymbolMetadata.AppId) this;
                        SymbolMetadata.AppId right = (SymbolMetadata.AppId) obj;

                        // Only the GUID case uses comp. The string cases ignore it and always use
                        // ordinal equality.
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Guid>(comp, left.item, right.item);
                    }
            }
        } else {
            return false;
        }
    }

    /// <summary>
    /// The type test with as makes any argument that is not a SymbolMetadata, including null,
    /// return false rather than throw. This differs from CompareTo(object, IComparer), which casts
    /// and can throw.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
        SymbolMetadata other;
        if ((other = obj as SymbolMetadata) != null) {
            return this.Equals(other, comp);
        }
        return false;
    }

    /// <summary>
    /// Matches the structural overload above, except that the GUID case always uses F#
    /// equivalence-relation equality instead of a supplied comparer.
    /// </summary>
    public bool Equals(SymbolMetadata obj) {
        if (this == null) {
            return (SymbolMetadata) obj == null;
        } else if ((SymbolMetadata) obj == null) {
            return false;
        } else if (this._tag == ((SymbolMetadata) obj)._tag) {
            switch (this.Tag) {
                case 1: {
                        SymbolMetadata.Name left = (SymbolMetadata.Name) this;
                        SymbolMetadata.Name right = (SymbolMetadata.Name) obj;

                        return string.Equals(left.item, right.item);
                    }
                case 2: {
                        SymbolMetadata.Publisher left = (SymbolMetadata.Publisher) this;
                        SymbolMetadata.Publisher right = (SymbolMetadata.Publisher) obj;

                        return string.Equals(left.item, right.item);
                    }
                case 3: {
                        SymbolMetadata.Version left = (SymbolMetadata.Version) this;
                        SymbolMetadata.Version right = (SymbolMetadata.Version) obj;

                        return string.Equals(left.item, right.item);
                    }
                case 0:
                default: {
                        SymbolMetadata.AppId left = (SymbolMetadata.AppId) this;
                        SymbolMetadata.AppId right = (SymbolMetadata.AppId) obj;

                        // Equivalence-relation equality, the form F# uses for = and for hashing.
                        // For a Guid it compares all 16 bytes.
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Guid>(left.item, right.item);
                    }
            }
        } else {
            return false;
        }
    }

    /// <summary>
    /// Sealed so every case shares this definition. Because of the as test, a non-SymbolMetadata
    /// argument returns false, and matching values go to Equals(SymbolMetadata).
    /// </summary>
    public sealed override bool Equals(object obj) {
        SymbolMetadata other;
        if ((other = obj as SymbolMetadata) != null) {
            return this.Equals(other);
        }
        return false;
    }

    /// <summary>
    /// Case 0. It holds one application GUID, and the debugger shows it through AppIdDebugView.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(SymbolMetadata.AppIdDebugView))]
    [SpecialName]
    public class AppId : SymbolMetadata {
        /// <summary>
        /// Read directly by the base class comparison and equality code. Item is the public way to
        /// read it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Guid item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SymbolMetadata))]
        [DebuggerNonUserCode]
        internal AppId(Guid item)
          : base(0) {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public Guid Item {
            [DebuggerNonUserCode]
            get {
                return this.item;
            }
        }
    }

    /// <summary>
    /// Case 1. It holds one name string, which may be null, since NewName stores whatever it
    /// receives.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(SymbolMetadata.NameDebugView))]
    [SpecialName]
    public class Name : SymbolMetadata {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SymbolMetadata))]
        [DebuggerNonUserCode]
        internal Name(string item)
          : base(1) {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get {
                return this.item;
            }
        }
    }

    /// <summary>
    /// Case 2. It holds one publisher string, which is compared ordinally like Name.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(SymbolMetadata.PublisherDebugView))]
    [SpecialName]
    public class Publisher : SymbolMetadata {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SymbolMetadata))]
        [DebuggerNonUserCode]
        internal Publisher(string item)
          : base(2) {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get {
                return this.item;
            }
        }
    }

    /// <summary>
    /// Case 3. It holds the version as raw text, so equal versions written differently, such as
    /// "1.0" and "1.0.0", are unequal.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(SymbolMetadata.VersionDebugView))]
    [SpecialName]
    public class Version : SymbolMetadata {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SymbolMetadata))]
        [DebuggerNonUserCode]
        internal Version(string item)
          : base(3) {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get {
                return this.item;
            }
        }
    }

    /// <summary>
    /// DebuggerTypeProxy for AppId. When an AppId is expanded in the debugger, only Item is shown
    /// instead of the internal fields and the tag.
    /// </summary>
    [SpecialName]
    internal class AppIdDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SymbolMetadata.AppId _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SymbolMetadata))]
        [DebuggerNonUserCode]
        public AppIdDebugView(SymbolMetadata.AppId obj) {
            this._obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public Guid Item {
            [DebuggerNonUserCode]
            get {
                return this._obj.item;
            }
        }
    }

    /// <summary>
    /// Debugger proxy for Name. It shows the wrapped string as Item.
    /// </summary>
    [SpecialName]
    internal class NameDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SymbolMetadata.Name _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SymbolMetadata))]
        [DebuggerNonUserCode]
        public NameDebugView(SymbolMetadata.Name obj) {
            this._obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get {
                return this._obj.item;
            }
        }
    }

    /// <summary>
    /// Debugger proxy for Publisher. It shows the wrapped string as Item.
    /// </summary>
    [SpecialName]
    internal class PublisherDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SymbolMetadata.Publisher _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SymbolMetadata))]
        [DebuggerNonUserCode]
        public PublisherDebugView(SymbolMetadata.Publisher obj) {
            this._obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get {
                return this._obj.item;
            }
        }
    }

    /// <summary>
    /// Debugger proxy for Version. It shows the raw version text as Item.
    /// </summary>
    [SpecialName]
    internal class VersionDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SymbolMetadata.Version _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SymbolMetadata))]
        [DebuggerNonUserCode]
        public VersionDebugView(SymbolMetadata.Version obj) {
            this._obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get {
                return this._obj.item;
            }
        }
    }
}
