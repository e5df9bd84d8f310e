/*
 * Models the outcomes of authorizing against and connecting to a locally running Business Central
 * service, plus a value type that describes an installed extension. All of these are tagged unions
 * or records with structural equality. AuthorizeResponse stores an integer tag that its
 * constructor sets once. The NewX factories build nested case objects, and the IsX properties and
 * Equals switch on that tag to pick the case, then cast to read its payload.
 * AuthorizedClientResponse tells its two nested cases apart by runtime type tests instead.
 * ALExtension's equality, hashing and ordering all walk the same four fields, so equal values also
 * compare as zero.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Microsoft.FSharp.Core;
using Microsoft.Identity.Client;

namespace IxdaRio.BcService;

/// <summary>
///   Functions for dealing with the locally running Business Central service.
/// </summary>
public static partial class BcServiceClient
{
    /// <summary>
    ///   Represents the result of trying to authorize against the service.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract partial class AuthorizeResponse : IEquatable<AuthorizeResponse>, IStructuralEquatable
    {
        /// <summary>
        /// Tag values run from 0 to 4 and match the UnionCase indices on the factories below.
        /// Equals casts by tag, so a case object must carry the tag that matches its nested type,
        /// or the casts in the switch throw.
        /// </summary>
        private const int TagSuccess = 0;
        private const int TagHttpFailure = 1;
        private const int TagTimeoutFailure = 2;
        private const int TagRequestFailure = 3;
        private const int TagMsalFailure = 4;

        /// <summary>
        /// Readonly and set only in the constructor, so a response never changes case after it is
        /// built; it is hidden from debugger views, which show the case instead.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        ///   Internal constructor for AuthorizeResponse.
        /// </summary>
        /// <param name="tag">The tag identifying the specific case.</param>
        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes |
            DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(AuthorizeResponse))]
        internal AuthorizeResponse(int tag)
        {
            // The constructor is internal, so only this assembly can create responses. The tag
            // stored here is what Tag, every IsX property and Equals read.
            _tag = tag;
        }

        /// <summary>
        ///   Constructs a Success response containing the credentials.
        /// </summary>
        /// <param name="item">The credentials.</param>
        /// <returns>A Success AuthorizeResponse.</returns>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static AuthorizeResponse NewSuccess(BcServiceInfo.Credentials item) => new Success(item);

        /// <summary>
        ///   Gets whether this response is a Success.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public bool IsSuccess => Tag == TagSuccess;

        /// <summary>
        ///   Constructs an HttpFailure response containing the HTTP response.
        /// </summary>
        /// <param name="item">The HTTP response.</param>
        /// <returns>An HttpFailure AuthorizeResponse.</returns>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static AuthorizeResponse NewHttpFailure(HttpResponseMessage item) => new HttpFailure(item);

        /// <summary>
        ///   Gets whether this response is an HttpFailure.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsHttpFailure => Tag == TagHttpFailure;

        /// <summary>
        ///   Constructs a TimeoutFailure response containing the exception.
        /// </summary>
        /// <param name="item">The TaskCanceledException.</param>
        /// <returns>A TimeoutFailure AuthorizeResponse.</returns>
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static AuthorizeResponse NewTimeoutFailure(TaskCanceledException item) => new TimeoutFailure(item);

        /// <summary>
        ///   Gets whether this response is a TimeoutFailure.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTimeoutFailure => Tag == TagTimeoutFailure;

        /// <summary>
        ///   Constructs a RequestFailure response containing the HTTP request exception.
        /// </summary>
        /// <param name="item">The HttpRequestException.</param>
        /// <returns>A RequestFailure AuthorizeResponse.</returns>
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static AuthorizeResponse NewRequestFailure(HttpRequestException item) => new RequestFailure(item);

        /// <summary>
        ///   Gets whether this response is a RequestFailure.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsRequestFailure => Tag == TagRequestFailure;

        /// <summary>
        ///   Constructs an MsalFailure response containing the MSAL exception.
        /// </summary>
        /// <param name="item">The MsalServiceException.</param>
        /// <returns>An MsalFailure AuthorizeResponse.</returns>
        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        public static AuthorizeResponse NewMsalFailure(MsalServiceException item) => new MsalFailure(item);

        /// <summary>
        ///   Gets whether this response is an MsalFailure.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsMsalFailure => Tag == TagMsalFailure;

        /// <summary>
        ///   Gets the tag identifying which case this response is.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag => _tag;

        /// <summary>
        /// Backs the DebuggerDisplay attribute on the class, whose nq option shows the returned
        /// string without quotes. It uses its own printf-style format string, separate from the one
        /// ToString uses.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<AuthorizeResponse, string>, Unit, string, string>("%+0.8A")).Invoke(this)!;

        /// <inheritdoc />
        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<AuthorizeResponse, string>, Unit, string, string, AuthorizeResponse>("%+A"))
            .Invoke(this)!;

        /// <inheritdoc />
        public int GetHashCode(IEqualityComparer comp) =>
            this is { } ? HashAuthorizeResponse(comp, this, null!) : 0;

        /// <inheritdoc />
        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <inheritdoc />
        public bool Equals(AuthorizeResponse? obj, IEqualityComparer comp)
        {
            // Null handling comes first: a missing receiver is equal only to a missing argument.
            if (this is not { })
            {
                return obj is not { };
            }

            // A present response is never equal to null.
            if (obj is not { })
            {
                return false;
            }

            // Payloads are compared only when both sides are the same case, which is also what
            // makes the paired casts in the switch valid.
            if (_tag == obj._tag)
            {
                // Each arm casts both sides to the case type and compares their payloads. Success
                // defers to the credentials' own comparer-aware Equals, while the four failure
                // cases pass the HTTP response or exception through generic equality with the
                // supplied comparer. A tag outside 0 to 4 yields false.
                return Tag switch
                {
                    TagSuccess => ((Success)this).item.Equals(((Success)obj).item, comp),
                    TagHttpFailure => LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp,
                        ((HttpFailure)this).item, ((HttpFailure)obj).item),
                    TagTimeoutFailure => LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp,
                        ((TimeoutFailure)this).item, ((TimeoutFailure)obj).item),
                    TagRequestFailure => LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp,
                        ((RequestFailure)this).item, ((RequestFailure)obj).item),
                    TagMsalFailure => LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp,
                        ((MsalFailure)this).item, ((MsalFailure)obj).item),
                    _ => false
                };
            }

            // Reached when the tags differ, meaning the two responses are different cases.
            return false;
        }

        /// <inheritdoc />
        public bool Equals(object? obj, IEqualityComparer comp) => obj is AuthorizeResponse response
                                                                   && Equals(response, comp);
    }

    /// <summary>
    ///   Represents the result of trying to check for a running BC service client.
    /// </summary>
    public abstract partial class AuthorizedClientResponse : IEquatable<AuthorizedClientResponse>, IStructuralEquatable
    {
        /// <summary>
        ///   Represents a successfully authorized client connection.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(AuthorizedClientDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class AuthorizedClient : AuthorizedClientResponse
        {
            /// <summary>
            /// Payload of the authorized case; readonly, and reached through Item or the debugger
            /// proxy.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly HttpClient item;

            /// <param name="item">The authenticated HttpClient.</param>
            [DynamicDependency(
                DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
                typeof(AuthorizedClientResponse))]
            internal AuthorizedClient(HttpClient item)
            {
                this.item = item;
            }

            /// <summary>
            ///   Gets the authenticated HttpClient.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public HttpClient Item => item;
        }

        /// <summary>
        ///   Represents a failure to connect to the BC service with the specific HTTP status code.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(NoClientDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class NoClient : AuthorizedClientResponse
        {
            /// <summary>
            /// Status code explaining why no client is available; because it is a value type, two
            /// NoClient values with the same code compare equal.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly HttpStatusCode item;

            /// <param name="item">The HTTP status code indicating why the client is unavailable.</param>
            [DynamicDependency(
                DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
                typeof(AuthorizedClientResponse))]
            internal NoClient(HttpStatusCode item)
            {
                this.item = item;
            }

            /// <summary>
            ///   Gets the HTTP status code indicating why the client is unavailable.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public HttpStatusCode Item => item;
        }

        /// <summary>
        /// Debugger proxy named by DebuggerTypeProxy on AuthorizedClient: the debugger shows this
        /// object's Item in place of the hidden field.
        /// </summary>
        [SpecialName]
        internal class AuthorizedClientDebugView
        {
            /// <summary>
            /// The wrapped case instance, hidden so that only Item appears when the value is
            /// inspected.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal AuthorizedClient _obj;

            /// <summary>
            /// Tells the trimmer to keep the listed member kinds of AuthorizedClientResponse
            /// whenever this constructor is kept.
            /// </summary>
            [DynamicDependency(
                DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
                typeof(AuthorizedClientResponse))]
            public AuthorizedClientDebugView(AuthorizedClient obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Reads the case's internal field directly rather than going through its public
            /// property.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public HttpClient Item => _obj.item;
        }

        /// <summary>
        /// Same proxy arrangement as above, exposing the status code of a NoClient case.
        /// </summary>
        [SpecialName]
        internal class NoClientDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal NoClient _obj;

            [DynamicDependency(
                DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
                typeof(AuthorizedClientResponse))]
            public NoClientDebugView(NoClient obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public HttpStatusCode Item => _obj.item;
        }

        /// <summary>
        ///   Determines whether this authorized client response is equal to another object.
        /// </summary>
        /// <param name="obj">The object to compare with.</param>
        /// <returns>True if the objects are equal; otherwise, false.</returns>
        public bool Equals(AuthorizedClientResponse? obj)
        {
            // Matches on runtime case types and compares payloads only when both sides are the
            // same nested type, using the static object.Equals, which tolerates nulls. HttpClient
            // does not override Equals, so two AuthorizedClient values are equal only when they
            // hold the same client instance. Boxed status codes compare by value. Mixed cases give
            // false.
            return this switch
            {
                null => obj is null,
                _ when obj is null => false,
                AuthorizedClient authorizedClient when obj is AuthorizedClient typedObj => Equals(
                    authorizedClient.Item, typedObj.Item),
                NoClient noClient when obj is NoClient typedObj => Equals(noClient.Item, typedObj.Item),
                _ => false
            };
        }

        /// <inheritdoc />
        public sealed override bool Equals(object? obj) =>
            obj is AuthorizedClientResponse objResponse && Equals(objResponse);
    }

    /// <summary>
    ///   An extension installed in the BC service.
    /// </summary>
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public struct ALExtension : IEquatable<ALExtension>, IStructuralEquatable, IComparable<ALExtension>,
        IComparable, IStructuralComparable
    {
        /// <summary>
        /// Backing fields for the record's four members; equality, hashing and comparison all read
        /// these fields directly instead of the properties.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Guid extensionId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string displayName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string extensionPublisher;

        /// <summary>
        /// Compared and hashed through the generic helpers, so ordering follows System.Version's
        /// own component-by-component comparison.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal System.Version extensionVersion;

        /// <summary>
        ///   Gets the extension id.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public readonly Guid Id => extensionId;

        /// <summary>
        ///   Gets the display name of the extension.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public readonly string DisplayName => displayName;

        /// <summary>
        ///   Gets the publisher of the extension.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public readonly string Publisher => extensionPublisher;

        /// <summary>
        ///   Gets the version of the extension.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public readonly System.Version Version => extensionVersion;

        /// <summary>
        ///   Creates a new extension description.
        /// </summary>
        /// <param name="id">The extension id.</param>
        /// <param name="displayName">The display name.</param>
        /// <param name="publisher">The publisher.</param>
        /// <param name="version">The version.</param>
        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(ALExtension))]
        public ALExtension(Guid id, string displayName, string publisher, System.Version version)
        {
            // Stores the arguments as given with no checks, so null strings or a null version can
            // be held. The ordinal string comparison, the static string.Equals and the
            // null-conditional hashing below all accept null strings.
            extensionId = id;
            this.displayName = displayName;
            extensionPublisher = publisher;
            extensionVersion = version;
        }

        /// <inheritdoc />
        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<ALExtension, string>, Unit, string, string, ALExtension>("%+A"))
            .Invoke(this)!;

        /// <inheritdoc />
        public int CompareTo(ALExtension obj)
        {
            // Orders by id first, then display name, then publisher, then version, and each later
            // key matters only when all earlier ones tie. For example, two entries with the same
            // id and name but publishers "A" and "B" sort by publisher, whatever their versions.
            var result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                LanguagePrimitives.GenericComparer, extensionId, obj.extensionId);

            if (result != 0)
            {
                return result;
            }

            // Ordinal comparison works on UTF-16 code units and ignores culture, so case matters:
            // "b" (98) sorts after "B" (66).
            result = string.CompareOrdinal(displayName, obj.displayName);

            if (result != 0)
            {
                return result;
            }

            result = string.CompareOrdinal(extensionPublisher, obj.extensionPublisher);

            if (result != 0)
            {
                return result;
            }

            // The last key; its result is returned unchanged, including 0 when all four fields
            // tie.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                LanguagePrimitives.GenericComparer, extensionVersion, obj.extensionVersion);
        }

        /// <inheritdoc />
        public int CompareTo(object? obj) => CompareTo((ALExtension)obj!);

        /// <inheritdoc />
        public int CompareTo(object? obj, IComparer comp)
        {
            // Unboxing requires obj to be a boxed ALExtension: any other type throws
            // InvalidCastException, and null throws NullReferenceException.
            var other = (ALExtension)obj!;

            // Uses the same key order as CompareTo(ALExtension), except that id and version go
            // through the supplied comparer; the two strings are still compared ordinally,
            // whatever comp is.
            var result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                comp, extensionId, other.extensionId);

            if (result != 0)
            {
                return result;
            }

            result = string.CompareOrdinal(displayName, other.displayName);

            if (result != 0)
            {
                return result;
            }

            result = string.CompareOrdinal(extensionPublisher, other.extensionPublisher);

            if (result != 0)
            {
                return result;
            }

            // Final tiebreak on version using the caller's comparer.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                comp, extensionVersion, other.extensionVersion);
        }

        /// <inheritdoc />
        public int GetHashCode(IEqualityComparer comp)
        {
            // Starts at 0 and folds in the fields in reverse declaration order: version,
            // publisher, display name, then id.
            var hash = 0;
            hash = combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, extensionVersion));
            // String hashes ignore comp and use string.GetHashCode, which agrees with the ordinal
            // string.Equals used by Equals. A null string contributes 0.
            hash = combine(hash, extensionPublisher?.GetHashCode() ?? 0);
            hash = combine(hash, displayName?.GetHashCode() ?? 0);
            // Id is folded in last, so it goes through the fewest mixing steps before the hash is
            // returned.
            hash = combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, extensionId));
            return hash;

            // The mixing step shifts current left by 6 and right by 2, adds both shifted values
            // and the new value, then adds a fixed constant. The right shift is arithmetic, so a
            // negative current keeps its sign. For example, from current 0 the result is just the
            // constant plus value; from current 4 it is the constant plus value plus 257 (256 +
            // 1). In the default unchecked context, sums that overflow wrap instead of throwing.
            static int combine(int current, int value) =>
                -1640531527 + (value + ((current << 6) + (current >> 2)));
        }

        /// <inheritdoc />
        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <inheritdoc />
        public bool Equals(ALExtension obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, extensionId, obj.extensionId)
            && string.Equals(displayName, obj.displayName)
            && string.Equals(extensionPublisher, obj.extensionPublisher)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, extensionVersion,
                obj.extensionVersion);

        /// <inheritdoc />
        public bool Equals(object? obj, IEqualityComparer comp) => obj is ALExtension extension
                                                                   && Equals(extension, comp);

        /// <inheritdoc />
        public bool Equals(ALExtension obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(extensionId, obj.extensionId)
            && string.Equals(displayName, obj.displayName)
            && string.Equals(extensionPublisher, obj.extensionPublisher)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(extensionVersion, obj.extensionVersion);

        /// <inheritdoc />
        public override bool Equals(object? obj) => obj is ALExtension extension && Equals(extension);
    }
}
