/*
 * Represents the outcome of a font download as one of three cases: AlreadyExistsAt or
 * DownloadedTo, each carrying one string item, or NotAllowed, which carries nothing. Callers build
 * values through the static NewAlreadyExistsAt, NewDownloadedTo and NotAllowed members and test
 * them with the Is properties or Tag. Equality, hashing and ordering first compare Tag and then
 * the ordinal string item, so values with the same case and item are interchangeable.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace IxdaRio {
#pragma warning disable IDE1006 // Naming Styles
    [Serializable]
    public abstract class FontDownloadResult : IEquatable<FontDownloadResult>, IStructuralEquatable, IComparable<FontDownloadResult>, IComparable, IStructuralComparable {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FontDownloadResult _unique_NotAllowed = new _NotAllowed();

        /// <summary>
        /// The internal constructor stops code outside this assembly from deriving further cases.
        /// </summary>
        internal FontDownloadResult() {
        }

        public static FontDownloadResult NewAlreadyExistsAt(string item) => new AlreadyExistsAt(item);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsAlreadyExistsAt => this is AlreadyExistsAt;

        public static FontDownloadResult NewDownloadedTo(string item) => new DownloadedTo(item);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsDownloadedTo => this is DownloadedTo;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static FontDownloadResult NotAllowed => _unique_NotAllowed;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsNotAllowed => this is _NotAllowed;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag => this is _NotAllowed ? 2 : this is DownloadedTo ? 1 : 0;

        public override string ToString() {
            // Formats the value with F#'s "%+A" printf pattern.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FontDownloadResult, string>>(
                new PrintfFormat<FSharpFunc<FontDownloadResult, string>, Unit, string, string, FontDownloadResult>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Returns the string carried by either case that has one, and null for NotAllowed.
        /// </summary>
        private static string ItemOf(FontDownloadResult value) {
            switch (value) {
                case AlreadyExistsAt alreadyExistsAt:
                    return alreadyExistsAt.item;
                case DownloadedTo downloadedTo:
                    return downloadedTo.item;
                default:
                    return null;
            }
        }

        /// <summary>
        /// A non-null value sorts after null, and different cases order by Tag difference, so
        /// AlreadyExistsAt against NotAllowed gives 0 - 2 = -2; the same case falls back to an
        /// ordinal compare of the items.
        /// </summary>
        public int CompareTo(FontDownloadResult obj) {
            if (obj == null) {
                return 1;
            }
            int thisTag = Tag;
            int otherTag = obj.Tag;
            if (thisTag != otherTag) {
                return thisTag - otherTag;
            }
            if (this is AlreadyExistsAt || this is DownloadedTo) {
                return string.CompareOrdinal(ItemOf(this), ItemOf(obj));
            }
            return 0;
        }

        public int CompareTo(object obj) {
            // A null argument passes the cast and yields 1, while an object of another type throws
            // InvalidCastException.
            return CompareTo((FontDownloadResult)obj);
        }

        /// <summary>
        /// The supplied comparer is ignored; ordering is the same as the typed overload.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            return CompareTo((FontDownloadResult)obj);
        }

        public int GetHashCode(IEqualityComparer comp) {
            // For a DownloadedTo with item hash h, hash starts at 1 and becomes -1640531527 + h +
            // (64 + 0); a null item contributes 0, and the sum wraps on overflow.
            if (this is AlreadyExistsAt || this is DownloadedTo) {
                int hash = Tag;
                string item = ItemOf(this);
                int itemHash = item == null ? 0 : item.GetHashCode();
                hash = -1640531527 + (itemHash + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            // NotAllowed carries no item, so its hash is just its Tag, 2.
            return Tag;
        }

        public sealed override int GetHashCode() {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp) {
            // The comparer is ignored, and an object of another type becomes null here and so
            // compares unequal.
            return Equals(obj as FontDownloadResult);
        }

        public bool Equals(FontDownloadResult obj) {
            if (obj == null) {
                return false;
            }
            // Values of different cases are never equal, even when their items match.
            if (Tag != obj.Tag) {
                return false;
            }
            if (this is AlreadyExistsAt || this is DownloadedTo) {
                // Items compare with ordinal string equality, and two null items count as equal.
                return string.Equals(ItemOf(this), ItemOf(obj));
            }
            return true;
        }

        public sealed override bool Equals(object obj) {
            if (obj is FontDownloadResult other) {
                return Equals(other);
            }
            return false;
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(AlreadyExistsAtDebugView))]
        public class AlreadyExistsAt : FontDownloadResult {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            internal AlreadyExistsAt(string item) {
                this.item = item;
            }

            public string Item => item;
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(DownloadedToDebugView))]
        public class DownloadedTo : FontDownloadResult {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            internal DownloadedTo(string item) {
                this.item = item;
            }

            public string Item => item;
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(NotAllowedDebugView))]
        internal class _NotAllowed : FontDownloadResult {
            internal _NotAllowed() {
            }
        }

        /// <summary>
        /// Shows Item in the debugger, because the case's own field is hidden there.
        /// </summary>
        internal class AlreadyExistsAtDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal AlreadyExistsAt _obj;

            public AlreadyExistsAtDebugView(AlreadyExistsAt obj) {
                _obj = obj;
            }

            public string Item => _obj.item;
        }

        internal class DownloadedToDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DownloadedTo _obj;

            public DownloadedToDebugView(DownloadedTo obj) {
                _obj = obj;
            }

            public string Item => _obj.item;
        }

        internal class NotAllowedDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal _NotAllowed _obj;

            public NotAllowedDebugView(_NotAllowed obj) {
                _obj = obj;
            }
        }
    }
#pragma warning restore IDE1006 // Naming Styles
}
