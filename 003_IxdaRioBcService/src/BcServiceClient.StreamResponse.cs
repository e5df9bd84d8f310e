/*
 * Models the outcomes of an HTTP call as F#-style tagged unions. StreamResponse holds either the
 * content headers and body stream of a success or one of three failure payloads: an unsuccessful
 * response message, a cancellation exception or a request exception. StringResponse has the same
 * failure cases with a string body on success. Each case is a nested subclass that passes a fixed
 * integer tag to its base constructor. Equality first compares tags, then compares payloads field
 * by field, using either a supplied IEqualityComparer or object.Equals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using Microsoft.FSharp.Core;
using IxdaRio.BcService;

namespace IxdaRio.BcService;

public static partial class BcServiceClient
{
    internal abstract partial class StreamResponse : IEquatable<StreamResponse>, IStructuralEquatable
    {
        /// <summary>
        /// Hashes by case. The case number seeds the mix and each payload hash is folded in with
        /// Combine. Success folds the stream hash first and the headers second.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            switch (this)
            {
                case Success success:
                    return Combine(Combine(0, HashItem(comp, success.item2)), HashItem(comp, success.item1));
                case HttpFailure httpFailure:
                    return Combine(1, HashItem(comp, httpFailure.item));
                case TimeoutFailure timeoutFailure:
                    return Combine(2, HashItem(comp, timeoutFailure.item));
                case ConnectionFailure connectionFailure:
                    return Combine(3, HashItem(comp, connectionFailure.item));
                default:
                    return 0;
            }
        }

        /// <summary>
        /// The parameterless hash routes through the structural overload with F#'s generic equality
        /// comparer.
        /// </summary>
        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        internal bool Equals(StreamResponse? obj, IEqualityComparer comp)
        {
            // A differing tag means a different case, so payloads are never compared across cases,
            // and a null argument is never equal.
            if (obj == null || _tag != obj._tag)
            {
                return false;
            }

            return (this, obj) switch
            {
                (Success left, Success right) =>
                    ItemsEqual(comp, left.item1, right.item1) && ItemsEqual(comp, left.item2, right.item2),
                (HttpFailure left, HttpFailure right) => ItemsEqual(comp, left.item, right.item),
                (TimeoutFailure left, TimeoutFailure right) => ItemsEqual(comp, left.item, right.item),
                (ConnectionFailure left, ConnectionFailure right) => ItemsEqual(comp, left.item, right.item),
                _ => false
            };
        }

        /// <summary>
        /// An argument that is not a StreamResponse, including null, yields false without calling
        /// the comparer.
        /// </summary>
        public bool Equals(object? obj, IEqualityComparer comp) =>
            obj is StreamResponse response && Equals(response, comp);

        public bool Equals(StreamResponse? obj)
        {
            if (obj == null || _tag != obj._tag)
            {
                return false;
            }

            // Uses the same tag check as the comparer overload, but compares fields with
            // object.Equals, so each payload's own Equals decides the result.
            return (this, obj) switch
            {
                (Success left, Success right) =>
                    object.Equals(left.item1, right.item1) && object.Equals(left.item2, right.item2),
                (HttpFailure left, HttpFailure right) => object.Equals(left.item, right.item),
                (TimeoutFailure left, TimeoutFailure right) => object.Equals(left.item, right.item),
                (ConnectionFailure left, ConnectionFailure right) => object.Equals(left.item, right.item),
                _ => false
            };
        }

        public sealed override bool Equals(object? obj) => obj is StreamResponse response && Equals(response);

        /// <summary>
        /// Mixes a running seed with a new hash as seed shifted left by 6, plus seed shifted right
        /// by 2, plus hash, plus a fixed constant. For an HttpFailure with a null message, HashItem
        /// gives 0, so Combine(1, 0) = -1640531527 + 64 = -1640531463.
        /// </summary>
        private static int Combine(int seed, int hash) => -1640531527 + (hash + ((seed << 6) + (seed >> 2)));

        private static int HashItem(IEqualityComparer comp, object? item) => item == null ? 0 : comp.GetHashCode(item);

        /// <summary>
        /// Two nulls count as equal and a single null as unequal, so the comparer is only ever
        /// called with two non-null values.
        /// </summary>
        private static bool ItemsEqual(IEqualityComparer comp, object? left, object? right) =>
            left == null ? right == null : right != null && comp.Equals(left, right);

        internal class Success : StreamResponse
        {
            internal readonly HttpContentHeaders item1;

            internal readonly Stream item2;

            /// <summary>
            /// Tag 0 is what the tag checks in Equals use to tell this case apart from the failure
            /// cases, which pass 1, 2 and 3.
            /// </summary>
            internal Success(HttpContentHeaders item1, Stream item2) : base(0)
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            /// <summary>
            /// The attribute records the union case (0) and field position (0), so F# reflection
            /// and "%+A" formatting can read the payloads in order.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            internal HttpContentHeaders Item1 => item1;

            [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
            internal Stream Item2 => item2;
        }

        internal class HttpFailure : StreamResponse
        {
            internal readonly HttpResponseMessage item;

            internal HttpFailure(HttpResponseMessage item) : base(1)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            internal HttpResponseMessage Item => item;
        }

        internal class TimeoutFailure : StreamResponse
        {
            internal readonly TaskCanceledException item;

            internal TimeoutFailure(TaskCanceledException item) : base(2)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            internal TaskCanceledException Item => item;
        }

        internal class ConnectionFailure : StreamResponse
        {
            internal readonly HttpRequestException item;

            internal ConnectionFailure(HttpRequestException item) : base(3)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            internal HttpRequestException Item => item;
        }
    }

    // DU to capture all possible response types.
    [CompilationMapping(SourceConstructFlags.SumType)]
    internal abstract partial class StringResponse : IEquatable<StringResponse>, IStructuralEquatable
    {
        /// <summary>
        /// Each case subclass passes its fixed tag here, and Tag and the Is properties read only
        /// this stored value.
        /// </summary>
        internal StringResponse(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Factory methods return the base type, so callers work with StringResponse and tell the
        /// cases apart through Tag or the Is properties.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        internal static StringResponse NewSuccess(string item) => new Success(item);

        internal bool IsSuccess => Tag == 0;

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        internal static StringResponse NewHttpFailure(HttpResponseMessage item) => new HttpFailure(item);

        internal bool IsHttpFailure => Tag == 1;

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        internal static StringResponse NewTimeoutFailure(TaskCanceledException item) => new TimeoutFailure(item);

        internal bool IsTimeoutFailure => Tag == 2;

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        internal static StringResponse NewConnectionFailure(HttpRequestException item) => new ConnectionFailure(item);

        internal bool IsConnectionFailure => Tag == 3;

        internal readonly int _tag;

        internal int Tag => _tag;

        /// <summary>
        /// Renders the value with F#'s "%+A" format, which prints the case name and its payload
        /// structurally using the case and field attributes.
        /// </summary>
        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<StringResponse, string>, Unit, string, string, StringResponse>(
                "%+A")).Invoke(this);
    }
}
