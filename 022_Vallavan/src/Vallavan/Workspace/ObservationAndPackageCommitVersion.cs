/*
 * Models two small tagged-union values: one event of an observed sequence, and the package version
 * a commit was made with. Observation<T> is a value (OnNext), an error (OnError) or completion,
 * which is one shared instance. Its equality and hashing check the case tag first and then compare
 * the payload with FSharp.Core generic equality. PackageCommitVersion is either a concrete
 * System.Version (At) or the marker AtOrBefore_2_1, which Parse returns for any string that is not
 * a valid version. Its equality, hashing and ordering first map the marker to the version stored
 * in PrismCommitVersions.AtOrBefore_2_1, so every operation compares plain System.Version values.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace Vallavan.Workspace
{
    /// <summary>
    /// Base of the three Observation cases. The constructor is internal, so only the nested case
    /// classes here can derive from it. Their Tag values are 0 for OnNext, 1 for OnError and 2 for
    /// completion.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class Observation<T> : IEquatable<Observation<T>>, IStructuralEquatable
    {
        /// <summary>
        /// Completion carries no data, so one instance is created per closed T and reused. The
        /// OnCompleted property always returns this object, though IsOnCompleted tests the type and
        /// not the reference.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Observation<T> _unique_OnCompleted = new _OnCompleted();

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Observation<>))]
        [DebuggerNonUserCode]
        internal Observation()
        {
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode]
        public static Observation<T> NewOnNext(T item)
        {
            // Each call allocates a new case object. The item is stored as given, with no null
            // check for reference types.
            return new Observation<T>.OnNext(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOnNext
        {
            [DebuggerNonUserCode]
            get
            {
                return this is OnNext;
            }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode]
        public static Observation<T> NewOnError(Exception item)
        {
            // Stores the exception as given; a null exception is accepted and later compared and
            // hashed through the generic helpers.
            return new Observation<T>.OnError(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOnError
        {
            [DebuggerNonUserCode]
            get
            {
                return this is OnError;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static Observation<T> OnCompleted
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            [DebuggerNonUserCode]
            get
            {
                // Returns the same shared object for every call, so completions produced here are
                // also reference-equal.
                return Observation<T>._unique_OnCompleted;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOnCompleted
        {
            [DebuggerNonUserCode]
            get
            {
                return this is Observation<T>._OnCompleted;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                int result;
                // Cases are tested as completion, then error. Anything else falls through to 0,
                // the OnNext tag.
                if (this is _OnCompleted)
                {
                    result = 2;
                }
                else if (this is OnError)
                {
                    result = 1;
                }
                else
                {
                    result = 0;
                }

                return result;
            }
        }

        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // The debugger display uses FSharp.Core structured %A formatting with a format flag
            // and precision, while ToString uses plain %+A on the same value.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Observation<T>, string>>(new PrintfFormat<FSharpFunc<Observation<T>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Observation<T>, string>>(new PrintfFormat<FSharpFunc<Observation<T>, string>, Unit, string, string, Observation<T>>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Mixes the payload hash with a fixed constant and a tag term of (tag &lt;&lt; 6) + (tag
        /// &gt;&gt; 2). For OnNext the tag term is 0, giving -1640531527 + h. For OnError it is 64
        /// + 0 = 64, giving -1640531527 + (h + 64). So an error and a value with the same payload
        /// hash still get different results.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this is OnNext onNext)
            {
                int tag = 0;
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<T>(comp, onNext.item) + ((tag << 6) + (tag >> 2)));
            }

            if (this is OnError onError)
            {
                int tag = 1;
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Exception>(comp, onError.item) + ((tag << 6) + (tag >> 2)));
            }

            // Only completion reaches here; it has no payload, so its hash is just its tag, 2.
            return Tag;
        }

        public sealed override int GetHashCode()
        {
            // Uses the FSharp.Core generic comparer, so payloads are hashed the same way the
            // parameterless Equals compares them.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Null or a different tag gives false before any cast. Because the tags match, the cast of
        /// obj to the same case below cannot fail. Two completions are always equal without further
        /// checks.
        /// </summary>
        public bool Equals(Observation<T> obj, IEqualityComparer comp)
        {
            if (obj is null)
            {
                return false;
            }

            if (Tag != obj.Tag)
            {
                return false;
            }

            switch (this)
            {
                case OnNext onNext:
                    // The supplied comparer decides how nested payloads such as arrays or tuples
                    // are compared.
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<T>(comp, onNext.item, ((OnNext)obj).item);
                case OnError onError:
                    // An Exception payload goes through generic equality; for exception types that
                    // do not override Equals this means reference identity, so two separately
                    // thrown errors with equal messages differ.
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Exception>(comp, onError.item, ((OnError)obj).item);
                default:
                    return true;
            }
        }

        /// <summary>
        /// A null or a non-Observation&lt;T&gt; argument gives false instead of throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            Observation<T> observation = obj as Observation<T>;
            return !(observation is null) && this.Equals(observation, comp);
        }

        /// <summary>
        /// Same tag-then-payload shape as the comparer overload, but the payloads go through the ER
        /// equality helpers. Under these, a NaN float payload equals itself, which keeps Equals
        /// consistent with GetHashCode for use as a dictionary key.
        /// </summary>
        public bool Equals(Observation<T> obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (Tag != obj.Tag)
            {
                return false;
            }

            switch (this)
            {
                case OnNext onNext:
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<T>(onNext.item, ((OnNext)obj).item);
                case OnError onError:
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Exception>(onError.item, ((OnError)obj).item);
                default:
                    return true;
            }
        }

        /// <summary>
        /// Sealed so subclasses cannot change equality. It forwards to the typed ER overload after
        /// the type test.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            Observation<T> observation = obj as Observation<T>;
            return observation is null ? false : this.Equals(observation);
        }

        /// <summary>
        /// Case 0: carries one T value, read through Item.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(Observation<>.OnNextDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class OnNext : Observation<T>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly T item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Observation<>))]
            [DebuggerNonUserCode]
            internal OnNext(T item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public T Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case 1: carries the Exception that ended the sequence.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(Observation<>.OnErrorDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class OnError : Observation<T>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Exception item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Observation<>))]
            [DebuggerNonUserCode]
            internal OnError(Exception item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public Exception Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case 2 is internal, so outside code only obtains it through the OnCompleted property and
        /// detects it with IsOnCompleted or Tag.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(Observation<>.OnCompletedDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class _OnCompleted : Observation<T>
        {
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Observation<>))]
            [DebuggerNonUserCode]
            internal _OnCompleted()
            {
            }
        }

        /// <summary>
        /// Debugger proxy for OnNext; it shows just the Item value and hides the raw field.
        /// </summary>
        internal class OnNextDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Observation<T>.OnNext _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Observation<>))]
            [DebuggerNonUserCode]
            public OnNextDebugView(Observation<T>.OnNext obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public T Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for OnError, showing the carried exception as Item.
        /// </summary>
        internal class OnErrorDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Observation<T>.OnError _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Observation<>))]
            [DebuggerNonUserCode]
            public OnErrorDebugView(Observation<T>.OnError obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public Exception Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for completion; it has no payload to show, so it exposes no members.
        /// </summary>
        internal class OnCompletedDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Observation<T>._OnCompleted _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Observation<>))]
            [DebuggerNonUserCode]
            public OnCompletedDebugView(Observation<T>._OnCompleted obj)
            {
                this._obj = obj;
            }
        }
    }

    /// <summary>
    /// Tag 0 is the AtOrBefore_2_1 marker and tag 1 is At with a concrete version. The type sets
    /// its own equality and ordering, which act on the version each case stands for, not on the
    /// case.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    [CustomEquality]
    [CustomComparison]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class PackageCommitVersion : IComparable<PackageCommitVersion>, IComparable, IEquatable<PackageCommitVersion>
    {
        /// <summary>
        /// The marker has no payload, so a single shared instance serves every use.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly PackageCommitVersion _unique_AtOrBefore_2_1 = new PackageCommitVersion._AtOrBefore_2_1();

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageCommitVersion))]
        [DebuggerNonUserCode]
        internal PackageCommitVersion()
        {
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static PackageCommitVersion AtOrBefore_2_1
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            [DebuggerNonUserCode]
            get
            {
                return PackageCommitVersion._unique_AtOrBefore_2_1;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsAtOrBefore_2_1
        {
            [DebuggerNonUserCode]
            get
            {
                return this is PackageCommitVersion._AtOrBefore_2_1;
            }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode]
        public static PackageCommitVersion NewAt(System.Version item)
        {
            // Parse only calls this with a version that TryParse produced, so values built through
            // Parse always hold a non-null Version.
            return new PackageCommitVersion.At(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsAt
        {
            [DebuggerNonUserCode]
            get
            {
                return this is PackageCommitVersion.At;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                int result;
                // Only At is tested explicitly; every other instance reports 0, the marker's tag.
                if (this is PackageCommitVersion.At)
                {
                    result = 1;
                }
                else
                {
                    result = 0;
                }

                return result;
            }
        }

        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PackageCommitVersion, string>>(new PrintfFormat<FSharpFunc<PackageCommitVersion, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PackageCommitVersion, string>>(new PrintfFormat<FSharpFunc<PackageCommitVersion, string>, Unit, string, string, PackageCommitVersion>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Examples: "2.3.1" parses and gives At(2.3.1). Null, "" and "latest" fail TryParse. "2"
        /// also fails because System.Version needs at least major and minor. Each failure gives the
        /// shared AtOrBefore_2_1 marker rather than an error.
        /// </summary>
        public static PackageCommitVersion Parse(string version)
        {
            if (System.Version.TryParse(version, out var res))
                return PackageCommitVersion.NewAt(res);
            return PackageCommitVersion.AtOrBefore_2_1;
        }

        /// <summary>
        /// Gives a concrete Version for either case. The marker is replaced by
        /// PrismCommitVersions.AtOrBefore_2_1, the same value that equality, hashing and ordering
        /// use.
        /// </summary>
        public System.Version ApproximateVersion
        {
            get
            {
                if (this is PackageCommitVersion.At at)
                {
                    return at.item;
                }

                return PrismCommitVersions.AtOrBefore_2_1;
            }
        }

        /// <summary>
        /// Null or a different type gives false; otherwise it defers to the typed equality, which
        /// compares mapped versions.
        /// </summary>
        public override bool Equals(object other)
        {
            PackageCommitVersion obj = other as PackageCommitVersion;
            if (obj is null)
            {
                return false;
            }

            return ((IEquatable<PackageCommitVersion>)this).Equals(obj);
        }

        /// <summary>
        /// Hashes the same mapped version that equality compares. As a result, the marker and an At
        /// holding an equal Version hash alike, as they must since they compare equal.
        /// </summary>
        public override int GetHashCode()
        {
            System.Version version;
            if (this is PackageCommitVersion.At at)
            {
                version = at.item;
            }
            else
            {
                version = PrismCommitVersions.AtOrBefore_2_1;
            }

            return version.GetHashCode();
        }

        /// <summary>
        /// Both sides are reduced to a System.Version, the marker becoming
        /// PrismCommitVersions.AtOrBefore_2_1, and the two versions are compared. The case itself
        /// is ignored, so the marker equals an At whose version matches that value.
        /// </summary>
        bool IEquatable<PackageCommitVersion>.Equals(PackageCommitVersion other)
        {
            System.Version obj2;
            if (this is PackageCommitVersion.At thisAt)
            {
                obj2 = thisAt.item;
            }
            else
            {
                obj2 = PrismCommitVersions.AtOrBefore_2_1;
            }

            System.Version obj;
            if (other is PackageCommitVersion.At otherAt)
            {
                obj = otherAt.item;
            }
            else
            {
                obj = PrismCommitVersions.AtOrBefore_2_1;
            }

            return LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<System.Version>(obj2, obj);
        }

        /// <summary>
        /// A null or a non-PackageCommitVersion argument gives -1, so this instance is reported as
        /// smaller; otherwise it defers to the typed comparison.
        /// </summary>
        int IComparable.CompareTo(object other)
        {
            return
              !(other is PackageCommitVersion other2) ? -1 :
              (this as IComparable<PackageCommitVersion>).CompareTo(
                other2
                );
        }

        /// <summary>
        /// Orders by the mapped versions using System.Version.CompareTo, which compares component
        /// by component numerically. For example, At(1.5) against At(1.10) compares 5 with 10 and
        /// gives a negative result, unlike a string comparison. The marker sorts exactly where its
        /// mapped version would.
        /// </summary>
        int IComparable<PackageCommitVersion>.CompareTo(PackageCommitVersion other)
        {
            System.Version obj2;
            if (this is PackageCommitVersion.At thisAt)
            {
                obj2 = thisAt.item;
            }
            else
                obj2 = PrismCommitVersions.AtOrBefore_2_1;
            System.Version obj;
            if (other is PackageCommitVersion.At otherAt)
            {
                obj = otherAt.item;
            }
            else
                obj = PrismCommitVersions.AtOrBefore_2_1;
            return obj2.CompareTo(obj);
        }

        /// <summary>
        /// Marker case. It is internal and has no payload; outside code uses the AtOrBefore_2_1
        /// property and IsAtOrBefore_2_1.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(PackageCommitVersion.AtOrBefore21DebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class _AtOrBefore_2_1 : PackageCommitVersion
        {
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageCommitVersion))]
            [DebuggerNonUserCode]
            internal _AtOrBefore_2_1()
            {
            }
        }

        /// <summary>
        /// Case 1: wraps one System.Version. The constructor is internal, so instances come from
        /// NewAt or Parse.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(PackageCommitVersion.AtDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class At : PackageCommitVersion
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly System.Version item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageCommitVersion))]
            [DebuggerNonUserCode]
            internal At(System.Version item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public System.Version Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for the marker; it has no payload to show, so it exposes no members.
        /// </summary>
        internal class AtOrBefore21DebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal PackageCommitVersion._AtOrBefore_2_1 _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageCommitVersion))]
            [DebuggerNonUserCode]
            public AtOrBefore21DebugView(PackageCommitVersion._AtOrBefore_2_1 obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// Debugger proxy for At, showing the wrapped version as Item and hiding the raw field.
        /// </summary>
        internal class AtDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal PackageCommitVersion.At _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageCommitVersion))]
            [DebuggerNonUserCode]
            public AtDebugView(PackageCommitVersion.At obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public System.Version Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }
    }
}
