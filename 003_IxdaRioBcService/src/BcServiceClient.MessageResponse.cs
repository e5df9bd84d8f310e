/*
 * Models the outcome of an HTTP exchange as two closed four-case unions built on FSharp.Core
 * types. MessageResponse wraps whole response messages or exceptions. StreamResponse's success
 * case carries content headers plus a body stream. Each case is a nested subclass whose
 * constructor hands a fixed integer tag to the base, and the Is* properties, equality and hashing
 * all read that tag. MessageResponse compares and hashes the case first and then the carried
 * value, deferring to IStructuralEquatable where that value supports it, while ToString and the
 * debugger display both go through F# %A formatting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Microsoft.FSharp.Core;

namespace IxdaRio.BcService;

public static partial class BcServiceClient {

    internal abstract partial class MessageResponse : IEquatable<MessageResponse>, IStructuralEquatable {

        /// <summary>
        /// Factory for the tag 3 case, the one IsConnectionFailure tests for.
        /// </summary>
        internal static MessageResponse NewConnectionFailure(HttpRequestException item) {
            return new ConnectionFailure(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsConnectionFailure => Tag == 3;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int Tag => _tag;

        /// <summary>
        /// Turns an F# printf format string into a one-argument function through
        /// PrintFormatToString and applies it to value, so one helper serves both the debugger text
        /// and ToString.
        /// </summary>
        private static string Format(string format, MessageResponse value) =>
            ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MessageResponse, string>>(
                new PrintfFormat<FSharpFunc<MessageResponse, string>, Unit, string, string, MessageResponse>(format)).Invoke(value);

        /// <summary>
        /// Called by the DebuggerDisplay attribute on each case. It uses %A with the + flag and a
        /// precision of 8, unlike ToString's plain %+A.
        /// </summary>
        internal object __DebugDisplay() {
            return Format("%+0.8A", this);
        }

        public override string ToString() {
            return Format("%+A", this);
        }

        /// <summary>
        /// A null item hashes to 0. Items implementing IStructuralEquatable hash with the supplied
        /// comparer so nested structures honour it, and anything else uses its own GetHashCode.
        /// </summary>
        private static int HashItem(object item, IEqualityComparer comp) => item switch {
            null => 0,
            IStructuralEquatable structural => structural.GetHashCode(comp),
            _ => item.GetHashCode()
        };

        /// <summary>
        /// When x is null or not structural, object.Equals decides: two nulls are equal, otherwise
        /// x's own Equals runs, which means reference identity for types that do not override it.
        /// </summary>
        private static bool ItemsEqual(object x, object y, IEqualityComparer comp) =>
            x is IStructuralEquatable structural ? structural.Equals(y, comp) : object.Equals(x, y);

        /// <summary>
        /// Mixes the carried item's hash with the case tag so equal items in different cases tend
        /// to hash apart. For example, a ConnectionFailure (tag 3) whose item hashes to h gives
        /// -1640531527 + h + (192 + 0), wrapping on overflow in the default unchecked context. Any
        /// subclass outside the four cases contributes an item hash of 0.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            int itemHash = this switch {
                Success s => HashItem(s.item, comp),
                HttpFailure h => HashItem(h.item, comp),
                TimeoutFailure t => HashItem(t.item, comp),
                ConnectionFailure c => HashItem(c.item, comp),
                _ => 0
            };
            int tag = Tag;
            return -1640531527 + (itemHash + ((tag << 6) + (tag >> 2)));
        }

        /// <summary>
        /// Routes through the comparer overload so both hash paths share one formula.
        /// </summary>
        public sealed override int GetHashCode() {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Null and a mismatched tag are rejected before the pair switch, so differing cases never
        /// reach item comparison. The switch's fallback returns false for any pairing it does not
        /// list.
        /// </summary>
        internal bool Equals(MessageResponse obj, IEqualityComparer comp) {
            if (obj is null || _tag != obj._tag) {
                return false;
            }
            return (this, obj) switch {
                (Success s, Success t) => ItemsEqual(s.item, t.item, comp),
                (HttpFailure s, HttpFailure t) => ItemsEqual(s.item, t.item, comp),
                (TimeoutFailure s, TimeoutFailure t) => ItemsEqual(s.item, t.item, comp),
                (ConnectionFailure s, ConnectionFailure t) => ItemsEqual(s.item, t.item, comp),
                _ => false
            };
        }

        public bool Equals(object obj, IEqualityComparer comp) {
            return obj is MessageResponse other && Equals(other, comp);
        }

        /// <summary>
        /// Typed equality passes FSharp.Core's ER comparer, not the generic comparer that
        /// GetHashCode uses.
        /// </summary>
        public bool Equals(MessageResponse obj) {
            return Equals(obj, LanguagePrimitives.GenericEqualityERComparer);
        }

        /// <summary>
        /// Arguments that are not a MessageResponse, null included, return false.
        /// </summary>
        public sealed override bool Equals(object obj) {
            return obj is MessageResponse other && Equals(other);
        }

        /// <summary>
        /// Tag 0 case holding the full response message. The proxy shows Item in the debugger while
        /// the raw field stays hidden.
        /// </summary>
        [DebuggerTypeProxy(typeof(SuccessDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class Success : MessageResponse {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly HttpResponseMessage item;

            /// <summary>
            /// Tag 0 passed to the base is what IsSuccess-style checks, Equals and GetHashCode
            /// recognise this case by.
            /// </summary>
            internal Success(HttpResponseMessage item) : base(0) {
                this.item = item;
            }

            internal HttpResponseMessage Item => item;
        }

        /// <summary>
        /// Tag 1 case. It also holds a whole HttpResponseMessage, so only the tag separates it from
        /// Success.
        /// </summary>
        [DebuggerTypeProxy(typeof(HttpFailureDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class HttpFailure : MessageResponse {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly HttpResponseMessage item;

            internal HttpFailure(HttpResponseMessage item) : base(1) {
                this.item = item;
            }

            internal HttpResponseMessage Item => item;
        }

        [DebuggerTypeProxy(typeof(TimeoutFailureDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class TimeoutFailure : MessageResponse {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly TaskCanceledException item;

            internal TimeoutFailure(TaskCanceledException item) : base(2) {
                this.item = item;
            }

            internal TaskCanceledException Item => item;
        }

        [DebuggerTypeProxy(typeof(ConnectionFailureDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class ConnectionFailure : MessageResponse {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly HttpRequestException item;

            internal ConnectionFailure(HttpRequestException item) : base(3) {
                this.item = item;
            }

            internal HttpRequestException Item => item;
        }

        /// <summary>
        /// Debugger proxy for Success that exposes only Item and hides _obj itself. The three views
        /// below follow the same pattern for their cases.
        /// </summary>
        internal class SuccessDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Success _obj;

            public SuccessDebugView(Success obj) {
                _obj = obj;
            }

            public HttpResponseMessage Item => _obj.item;
        }

        internal class HttpFailureDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal HttpFailure _obj;

            public HttpFailureDebugView(HttpFailure obj) {
                _obj = obj;
            }

            public HttpResponseMessage Item => _obj.item;
        }

        internal class TimeoutFailureDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal TimeoutFailure _obj;

            public TimeoutFailureDebugView(TimeoutFailure obj) {
                _obj = obj;
            }

            public TaskCanceledException Item => _obj.item;
        }

        internal class ConnectionFailureDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ConnectionFailure _obj;

            public ConnectionFailureDebugView(ConnectionFailure obj) {
                _obj = obj;
            }

            public HttpRequestException Item => _obj.item;
        }
    }

    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    internal abstract partial class StreamResponse : IEquatable<StreamResponse>, IStructuralEquatable {
        /// <summary>
        /// Case discriminator set once per instance: 0 Success, 1 HttpFailure, 2 TimeoutFailure, 3
        /// ConnectionFailure, matching the UnionCase indices on the factories and the Is* checks.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        internal StreamResponse(int _tag) {
            this._tag = _tag;
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        internal static StreamResponse NewSuccess(HttpContentHeaders item1, Stream item2) {
            return new Success(item1, item2);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsSuccess => Tag == 0;

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        internal static StreamResponse NewHttpFailure(HttpResponseMessage item) {
            return new HttpFailure(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsHttpFailure => Tag == 1;

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        internal static StreamResponse NewTimeoutFailure(TaskCanceledException item) {
            return new TimeoutFailure(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsTimeoutFailure => Tag == 2;

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        internal static StreamResponse NewConnectionFailure(HttpRequestException item) {
            return new ConnectionFailure(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsConnectionFailure => Tag == 3;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int Tag => _tag;

        /// <summary>
        /// Same printf bridge as MessageResponse's, typed for StreamResponse values.
        /// </summary>
        private static string Format(string format, StreamResponse value) =>
            ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<StreamResponse, string>>(
                new PrintfFormat<FSharpFunc<StreamResponse, string>, Unit, string, string, StreamResponse>(format)).Invoke(value);

        /// <summary>
        /// Debugger text uses the precision-8 %A form, while ToString below uses the plain %+A
        /// form.
        /// </summary>
        internal object __DebugDisplay() {
            return Format("%+0.8A", this);
        }

        public override string ToString() {
            return Format("%+A", this);
        }
    }

}
