/*
 * Defines two union-like status types, each an integer tag with one case per value that drives
 * every test, string, hash and comparison. The public status has four fixed singleton cases and
 * can be ordered by tag. The internal agent status has no ordering, and its Indexing case is a
 * subclass that carries a CancellationTokenSource and a Task<Unit>. Equality and hashing on that
 * case also take these two values into account. Both types take their default hash through the
 * comparer overload with the FSharp.Core generic equality comparer.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
namespace Vallavan.Index.Xliff;
/// <summary>
/// Indexing status of an object's language translations.
/// </summary>
[Serializable]
public sealed class ObjectLanguageTranslationIndexStatus : IEquatable<ObjectLanguageTranslationIndexStatus>, IStructuralEquatable, IComparable<ObjectLanguageTranslationIndexStatus>, IComparable, IStructuralComparable {
    /// <summary>
    /// Tag values are 0 Empty, 1 Indexing, 2 Ready and 3 Disposed, and every Is property, ToString,
    /// comparison and hash reads only this field.
    /// </summary>
    internal readonly int _tag;
    /// <summary>
    /// Because the constructor is internal, code outside the assembly can get only these four
    /// shared instances.
    /// </summary>
    internal static readonly ObjectLanguageTranslationIndexStatus emptyInstance = new ObjectLanguageTranslationIndexStatus(0);
    internal static readonly ObjectLanguageTranslationIndexStatus indexingInstance = new ObjectLanguageTranslationIndexStatus(1);
    internal static readonly ObjectLanguageTranslationIndexStatus readyInstance = new ObjectLanguageTranslationIndexStatus(2);
    internal static readonly ObjectLanguageTranslationIndexStatus disposedInstance = new ObjectLanguageTranslationIndexStatus(3);

    internal ObjectLanguageTranslationIndexStatus(int tag) {
        _tag = tag;
    }

    public static ObjectLanguageTranslationIndexStatus Empty => emptyInstance;
    public bool IsEmpty => Tag == 0;
    public static ObjectLanguageTranslationIndexStatus Indexing => indexingInstance;
    public bool IsIndexing => Tag == 1;
    public static ObjectLanguageTranslationIndexStatus Ready => readyInstance;
    public bool IsReady => Tag == 2;
    public static ObjectLanguageTranslationIndexStatus Disposed => disposedInstance;
    public bool IsDisposed => Tag == 3;
    public int Tag => _tag;

    /// <summary>
    /// Any tag outside 0 to 2 prints as Disposed, not only tag 3.
    /// </summary>
    public override string ToString() {
        switch (_tag) {
            case 0: return "Empty";
            case 1: return "Indexing";
            case 2: return "Ready";
            default: return "Disposed";
        }
    }

    /// <summary>
    /// A null argument sorts below every instance, so the method returns 1. Otherwise it returns
    /// the tag difference, which orders Empty &lt; Indexing &lt; Ready &lt; Disposed; for example,
    /// Ready.CompareTo(Empty) gives 2 - 0 = 2.
    /// </summary>
    public int CompareTo(ObjectLanguageTranslationIndexStatus obj) {
        if (obj is null) {
            return 1;
        }
        int left = _tag;
        int right = obj._tag;
        if (left == right) {
            return 0;
        }
        return left - right;
    }

    /// <summary>
    /// The cast throws InvalidCastException for any non-status object, while null passes through
    /// and yields 1.
    /// </summary>
    public int CompareTo(object obj) {
        return CompareTo((ObjectLanguageTranslationIndexStatus)obj);
    }

    /// <summary>
    /// The comparer argument is ignored, so this gives the same ordering as the typed overload.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
        ObjectLanguageTranslationIndexStatus other = (ObjectLanguageTranslationIndexStatus)obj;
        if (other is null) {
            return 1;
        }
        int left = _tag;
        int right = other._tag;
        if (left == right) {
            return 0;
        }
        return left - right;
    }

    /// <summary>
    /// The hash is the tag itself and ignores the comparer, so equal tags always give equal hashes.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
        return _tag;
    }

    public override int GetHashCode() {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// The comparer is ignored, and two instances are equal exactly when their tags match.
    /// </summary>
    public bool Equals(ObjectLanguageTranslationIndexStatus obj, IEqualityComparer comp) {
        if (obj is null) {
            return false;
        }
        return _tag == obj._tag;
    }

    public bool Equals(object obj, IEqualityComparer comp) {
        if (obj is ObjectLanguageTranslationIndexStatus other) {
            return Equals(other, comp);
        }
        return false;
    }

    public bool Equals(ObjectLanguageTranslationIndexStatus obj) {
        if (obj is null) {
            return false;
        }
        return _tag == obj._tag;
    }

    public override bool Equals(object obj) {
        if (obj is ObjectLanguageTranslationIndexStatus other) {
            return Equals(other);
        }
        return false;
    }
}
[Serializable]
internal class ObjectLanguageTranslationIndexAgentStatus : IEquatable<ObjectLanguageTranslationIndexAgentStatus>, IStructuralEquatable {
    /// <summary>
    /// No shared instance exists for tag 1, because each Indexing case carries its own data and is
    /// built through NewIndexing.
    /// </summary>
    internal readonly int _tag;
    internal static readonly ObjectLanguageTranslationIndexAgentStatus emptyInstance = new ObjectLanguageTranslationIndexAgentStatus(0);
    internal static readonly ObjectLanguageTranslationIndexAgentStatus readyInstance = new ObjectLanguageTranslationIndexAgentStatus(2);
    internal static readonly ObjectLanguageTranslationIndexAgentStatus disposedInstance = new ObjectLanguageTranslationIndexAgentStatus(3);

    internal ObjectLanguageTranslationIndexAgentStatus(int tag) {
        _tag = tag;
    }

    internal static ObjectLanguageTranslationIndexAgentStatus Empty => emptyInstance;
    internal bool IsEmpty => Tag == 0;

    /// <summary>
    /// This is the only shown way to make tag 1, and it returns the Indexing subclass so that
    /// ToString, hashing and equality can cast to it.
    /// </summary>
    internal static ObjectLanguageTranslationIndexAgentStatus NewIndexing(CancellationTokenSource item1, Task<Unit> item2) {
        return new Indexing(item1, item2);
    }

    internal bool IsIndexing => Tag == 1;
    internal static ObjectLanguageTranslationIndexAgentStatus Ready => readyInstance;
    internal bool IsReady => Tag == 2;
    internal static ObjectLanguageTranslationIndexAgentStatus Disposed => disposedInstance;
    internal bool IsDisposed => Tag == 3;
    internal int Tag => _tag;

    public override string ToString() {
        switch (_tag) {
            case 0: return "Empty";
            case 1:
                // The cast relies on tag 1 being paired with the Indexing subclass, as its
                // constructor sets it.
                Indexing indexing = (Indexing)this;
                return $"Indexing ({indexing.Item1}, {indexing.Item2})";
            case 2: return "Ready";
            default: return "Disposed";
        }
    }

    public int GetHashCode(IEqualityComparer comp) {
        // Only Indexing mixes its fields into the hash, and every other case hashes to its tag.
        if (Tag == 1) {
            Indexing indexing = (Indexing)this;
            int hash = 1;
            // The hash starts at 1 and folds in item2 and then item1, adding a fixed constant and
            // shifted copies of the running hash each time. A null item contributes 0.
            hash = -1640531527 + ((indexing.item2?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((indexing.item1?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
            return hash;
        }
        return _tag;
    }

    public sealed override int GetHashCode() {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// The comparer is ignored, and the call defers to the typed Equals.
    /// </summary>
    internal bool Equals(ObjectLanguageTranslationIndexAgentStatus obj, IEqualityComparer comp) {
        return Equals(obj);
    }

    public bool Equals(object obj, IEqualityComparer comp) {
        if (obj is ObjectLanguageTranslationIndexAgentStatus other) {
            return Equals(other, comp);
        }
        return false;
    }

    /// <summary>
    /// Tags must match first. For Indexing, both item1 and item2 must also be equal by
    /// object.Equals, which treats two nulls as equal. For the other cases, matching tags are
    /// enough.
    /// </summary>
    public bool Equals(ObjectLanguageTranslationIndexAgentStatus obj) {
        if (obj is null) {
            return false;
        }
        if (_tag != obj._tag) {
            return false;
        }
        if (Tag == 1) {
            Indexing left = (Indexing)this;
            Indexing right = (Indexing)obj;
            if (object.Equals(left.item1, right.item1)) {
                return object.Equals(left.item2, right.item2);
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// These overrides are sealed so that the Indexing subclass uses the base class's
    /// tag-and-fields equality and hashing.
    /// </summary>
    public sealed override bool Equals(object obj) {
        if (obj is ObjectLanguageTranslationIndexAgentStatus other) {
            return Equals(other);
        }
        return false;
    }

    [Serializable]
    internal class Indexing : ObjectLanguageTranslationIndexAgentStatus {
        internal readonly CancellationTokenSource item1;
        internal readonly Task<Unit> item2;

        /// <summary>
        /// Passing 1 to the base constructor sets the tag that the base class's checks use to
        /// recognize and cast to this case.
        /// </summary>
        internal Indexing(CancellationTokenSource item1, Task<Unit> item2) : base(1) {
            this.item1 = item1;
            this.item2 = item2;
        }

        internal CancellationTokenSource Item1 => item1;
        internal Task<Unit> Item2 => item2;
    }
}
