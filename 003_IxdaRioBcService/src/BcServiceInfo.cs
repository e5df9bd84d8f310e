/*
 * Models a connection to a remote service that is either on-premises or cloud hosted, and turns it
 * into concrete request URLs. ServiceInfo.TryParse reads a connection string as an http or https
 * URI. If either cloud host name matches, it yields a Cloud case with tenant and environment taken
 * from the path. Otherwise it yields an OnPrem case with host, instance, optional tenant,
 * application port and a credential kind taken from the user info. makeUrl then picks scheme,
 * host, port, path and query per ServiceEndPoint, and the public URL properties call it with fixed
 * relative paths. Every union and record type here compares its case tag first and then its
 * payload fields in declaration order, for equality, ordering and hashing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace IxdaRio.BcService;

/// <summary>
/// Static holder for the host constants, the parsing helpers and the union and record types, which
/// are nested here and referenced from each other through this class.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class BcServiceInfo
{
    /// <summary>
    /// Host for the cloud application endpoint. TryParse matches it case-insensitively, and the
    /// Host property returns it for every Cloud value, including when the request itself would go
    /// to the API host.
    /// </summary>
    [Literal]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal const string cloudHostName = "businesscentral.dynamics.com";

    /// <summary>
    /// Host for cloud OData and developer endpoints. TryParse also treats it as a cloud marker, so
    /// a URL from either cloud host parses to the same kind of Cloud value.
    /// </summary>
    [Literal]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal const string cloudApiHostName = "api.businesscentral.dynamics.com";

    internal static FSharpValueOption<Uri> TryCreateHttpUri(string url) =>
        Uri.TryCreate(url, UriKind.Absolute, out Uri uri)
        ? (uri.Scheme is var s && (s.Equals(Uri.UriSchemeHttp) || s.Equals(Uri.UriSchemeHttps))
            ? FSharpValueOption<Uri>.NewValueSome(uri)
            : FSharpValueOption<Uri>.ValueNone)
        : FSharpValueOption<Uri>.ValueNone;

    /// <summary>
    /// Reads entry segmentNo of Uri.Segments with its slashes trimmed, or "" when the array is too
    /// short. Entry 0 is the leading "/", so for the path "/BC/x" the segments are "/", "BC/" and
    /// "x": number 1 gives "BC" and number 3 gives "".
    /// </summary>
    internal static string GetPathSegment(string[] segments, int segmentNo) =>
        segments.Length >= segmentNo + 1 ? segments[segmentNo].Trim('/') : "";

    /// <summary>
    /// Drops the leading '?', splits on '&amp;' and keeps only pieces that contain '='. It returns
    /// the unescaped value of the first piece whose name matches, with both sides lowercased. When
    /// nothing matches, FirstOrDefault yields null, which is the F# None for this option type.
    /// Example: the query "?Tenant=a%20b&amp;x=1" with the name "tenant" gives Some("a b").
    /// </summary>
    internal static FSharpOption<string> FindQueryValue(Uri uri, string name) => uri.Query
        .TrimStart('?').Split('&').Where(_ => _.Contains("=")).Select(kp => kp.Split('=')).Select(kp => new Tuple<string, string>(kp[0], kp[1]))
        .Select(kvp => String.Equals(kvp.Item1.ToLower(), name.ToLower())
            ? FSharpOption<string>.Some(Uri.UnescapeDataString(kvp.Item2)) : null)
        .FirstOrDefault(found => found != null);

    /// <summary>
    /// Three-valued choice of target for makeUrl: the application endpoint, the OData services or
    /// the developer services. Each value carries an integer tag of 0, 1 or 2, and equality,
    /// hashing and ordering all reduce to that tag.
    /// </summary>
    [Serializable]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class ServiceEndPoint : IEquatable<ServiceEndPoint>, global::System.Collections.IStructuralEquatable, IComparable<ServiceEndPoint>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// 0 for Application, 1 for ODataServices and 2 for DevServices. The Is properties, Tag,
        /// ToString and every comparison read this field.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Shared instance for tag 0, returned by the Application property. The public properties
        /// only ever hand out these three static instances.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly ServiceEndPoint _unique_Application = new ServiceEndPoint(0);

        /// <summary>
        /// Shared instance for tag 1, returned by ODataServices.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly ServiceEndPoint _unique_ODataServices = new ServiceEndPoint(1);

        /// <summary>
        /// Shared instance for tag 2, returned by DevServices.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly ServiceEndPoint _unique_DevServices = new ServiceEndPoint(2);

        /// <summary>
        /// The constructor is internal, so callers outside the assembly can only obtain the three
        /// shared values through the static properties.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ServiceEndPoint))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ServiceEndPoint(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Returns the shared tag-0 instance. makeUrl maps it to the application port, the instance
        /// path and, for cloud, cloudHostName.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static ServiceEndPoint Application
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return _unique_Application; }
        }

        /// <summary>
        /// True only for tag 0. makeUrl tests this property first in each of its switches.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsApplication => Tag == 0;

        /// <summary>
        /// Returns the shared tag-1 instance. makeUrl maps it to the OData port and OdataPath, and
        /// for cloud to the API host.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static ServiceEndPoint ODataServices
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return _unique_ODataServices; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsODataServices => Tag == 1;

        /// <summary>
        /// Returns the shared tag-2 instance. makeUrl maps it to the developer port and DevPath,
        /// and for cloud to the API host.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static ServiceEndPoint DevServices
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return _unique_DevServices; }
        }

        /// <summary>
        /// True only for tag 2. The cloud host switch in makeUrl tests it together with
        /// IsODataServices.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsDevServices => Tag == 2;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int Tag => _tag;

        /// <summary>
        /// Text for the debugger display, produced by the F# structured "%+0.8A" formatter.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ServiceEndPoint, string>>(new PrintfFormat<FSharpFunc<ServiceEndPoint, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

        /// <summary>
        /// Orders by the difference of the tags, so Application sorts before ODataServices, which
        /// sorts before DevServices. DevServices compared with Application gives 2 - 0 = 2. A null
        /// argument makes this value sort after it, with a result of 1.
        /// </summary>
        public int CompareTo(ServiceEndPoint obj) =>
            obj is ServiceEndPoint _jdx ? _tag - _jdx._tag : 1;
        /// <summary>
        /// The argument must be a ServiceEndPoint or null, because the cast throws
        /// InvalidCastException for any other type.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((ServiceEndPoint)obj);
        /// <summary>
        /// Same tag ordering as the typed overload. The comparer argument is not consulted, and a
        /// non-ServiceEndPoint argument fails at the cast.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp) =>
            (ServiceEndPoint)obj is ServiceEndPoint _jdx ? _tag - _jdx._tag : 1;
        /// <summary>
        /// The hash is the tag itself, so equal endpoints hash alike and the comparer argument is
        /// ignored.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp) => _tag;

        /// <summary>
        /// Routes through the comparer overload, which gives the same tag value.
        /// </summary>
        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        /// <summary>
        /// Equal when both values carry the same tag. A null argument gives false.
        /// </summary>
        public bool Equals(ServiceEndPoint obj, global::System.Collections.IEqualityComparer comp) =>
            obj is ServiceEndPoint _o && _tag == _o._tag;
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) =>
            obj is ServiceEndPoint _o && Equals(_o, comp);

        /// <summary>
        /// Readable name for logs and messages. Tag 1 and tag 2 get their own text, and every other
        /// tag, including 0, falls to the application-service text.
        /// </summary>
        public override string ToString() =>
            Tag switch
            {
                1 => "OData services",
                2 => "Developer services",
                _ => "Application service"
            };

        /// <summary>
        /// Tag equality. It gives the same answer as the comparer overloads, so dictionaries and
        /// sets agree with ==-style checks on Equals.
        /// </summary>
        public bool Equals(ServiceEndPoint obj) => obj is ServiceEndPoint _o && _tag == _o._tag;
        public sealed override bool Equals(object obj) => obj is ServiceEndPoint _o && Equals(_o);
    }

    /// <summary>
    /// Records which kind of identity an on-premises service is reached with. The Windows case has
    /// no payload, Basic carries a string (TryParse stores the user name there), and EntraId
    /// carries an account id. Each case is its own subclass, and Tag is derived from the runtime
    /// type.
    /// </summary>
    [Serializable]
    [RequireQualifiedAccess]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class CredentialIdentifier : IEquatable<CredentialIdentifier>, global::System.Collections.IStructuralEquatable, IComparable<CredentialIdentifier>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// The one Windows instance handed out by the Windows property. The payload-free case needs
        /// no per-call allocation.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly CredentialIdentifier _unique_Windows = new _Windows();

        /// <summary>
        /// The constructor is internal, so only the nested case classes in this assembly can derive
        /// from this type.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CredentialIdentifier))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal CredentialIdentifier()
        { }
        /// <summary>
        /// Returns the shared Windows instance. OnPremServiceInfo.Default uses it as the fallback
        /// identifier.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static CredentialIdentifier Windows
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return _unique_Windows; }
        }

        /// <summary>
        /// True for the internal _Windows case. It is matched by type rather than by reference, so
        /// it does not depend on the shared instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsWindows => this is _Windows;

        /// <summary>
        /// Basic case. TryParse fills it with the user name from the URI's user info; the password
        /// stays only in the Credentials value returned beside it.
        /// </summary>
        [Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(BasicIdentifierDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Basic : CredentialIdentifier
        {
            /// <summary>
            /// Payload string that the comparisons, hash and equality of the Basic case read
            /// directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly string item;

            [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CredentialIdentifier))]
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal Basic(string item)
            {
                this.item = item;
            }
            [global::System.Diagnostics.DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public string Item { [global::System.Diagnostics.DebuggerNonUserCode] get => item; }
        }

        /// <summary>
        /// EntraId case, carrying an account id string that is compared ordinally.
        /// </summary>
        [Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(EntraIdIdentifierDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class EntraId : CredentialIdentifier
        {
            /// <summary>
            /// Account id payload that Equals, CompareTo and GetHashCode read for the EntraId case.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly string _accountId;

            [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CredentialIdentifier))]
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal EntraId(string _accountId)
            {
                this._accountId = _accountId;
            }
            [global::System.Diagnostics.DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public string accountId { [global::System.Diagnostics.DebuggerNonUserCode] get => _accountId; }
        }

        /// <summary>
        /// Debugger proxy for the Windows case. It exposes no members because that case has no
        /// payload.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal class WindowsIdentifierDebugView
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal _Windows _obj;

            [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CredentialIdentifier))]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public WindowsIdentifierDebugView(_Windows obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// Debugger proxy that shows the Basic payload under the name Item.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal class BasicIdentifierDebugView
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal Basic _obj;

            [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CredentialIdentifier))]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public BasicIdentifierDebugView(Basic obj)
            {
                this._obj = obj;
            }
            [global::System.Diagnostics.DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public string Item { [global::System.Diagnostics.DebuggerNonUserCode] get => _obj.item; }
        }

        /// <summary>
        /// Debugger proxy that shows the EntraId payload as accountId.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal class EntraIdIdentifierDebugView
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal EntraId _obj;

            [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CredentialIdentifier))]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public EntraIdIdentifierDebugView(EntraId obj)
            {
                this._obj = obj;
            }
            [global::System.Diagnostics.DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public string accountId { [global::System.Diagnostics.DebuggerNonUserCode] get => _obj._accountId; }
        }

        /// <summary>
        /// Internal class for the Windows case. Outside code reaches it only through the Windows
        /// property and detects it through IsWindows or Tag 0.
        /// </summary>
        [Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(WindowsIdentifierDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class _Windows : CredentialIdentifier
        {
            [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CredentialIdentifier))]
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal _Windows() : base()
            { }
        }

        /// <summary>
        /// Allocates a new Basic value on each call. Two calls with the same string are Equals, but
        /// they are not the same reference.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static CredentialIdentifier NewBasic(string item)
        {
            return new Basic(item);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsBasic => this is Basic;

        /// <summary>
        /// Allocates a new EntraId value on each call. Values with ordinally equal account ids are
        /// Equals.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static CredentialIdentifier NewEntraId(string _accountId)
        {
            return new EntraId(_accountId);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsEntraId => this is EntraId;

        /// <summary>
        /// Tests EntraId first and then Basic. Anything else, which is the Windows case, reports 0,
        /// so the tags are Windows 0, Basic 1 and EntraId 2.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public int Tag => this is EntraId ? 2 : this is Basic ? 1 : 0;

        /// <summary>
        /// Debugger display text, produced by the F# structured "%+0.8A" formatter.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CredentialIdentifier, string>>(new PrintfFormat<FSharpFunc<CredentialIdentifier, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

        /// <summary>
        /// Full structured text of the case and its payload, produced by the F# "%+A" formatter.
        /// </summary>
        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CredentialIdentifier, string>>(new PrintfFormat<FSharpFunc<CredentialIdentifier, string>, Unit, string, string, CredentialIdentifier>("%+A")).Invoke(this);

        /// <summary>
        /// Orders by Tag first, so Windows sorts before Basic, which sorts before EntraId. Within
        /// Basic or EntraId it compares the payload strings ordinally, and two Windows values
        /// compare as 0. Basic "a" against Basic "b" is negative, and EntraId against Windows gives
        /// 2 - 0 = 2. A null argument gives 1.
        /// </summary>
        public int CompareTo(CredentialIdentifier obj) =>
            obj is CredentialIdentifier _jdx
                ? Tag == _jdx.Tag
                    ? this is Basic _idx_bas
                        ? string.CompareOrdinal(_idx_bas.item, ((Basic)_jdx).item)
                        : this is EntraId _idx_ent
                            ? string.CompareOrdinal(_idx_ent._accountId, ((EntraId)_jdx)._accountId)
                            : 0
                    : Tag - _jdx.Tag
                : 1;
        /// <summary>
        /// The argument must be a CredentialIdentifier or null, because the cast throws for any
        /// other type.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((CredentialIdentifier)obj);
        /// <summary>
        /// Follows the same rules as the typed overload. Payload strings are still compared
        /// ordinally, so the comparer argument does not change the result.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp) {
            var _idx = (CredentialIdentifier)obj;
            return _idx is CredentialIdentifier _idx_idx
                ? Tag == _idx_idx.Tag
                    ? this is Basic _idx_bas
                        ? string.CompareOrdinal(_idx_bas.item, ((Basic)_idx).item)
                        : this is EntraId _idx_ent
                            ? string.CompareOrdinal(_idx_ent._accountId, ((EntraId)_idx)._accountId)
                            : 0
                    : Tag - _idx_idx.Tag
                : 1;
        }
        /// <summary>
        /// Mixes the payload string's hash with a fixed offset and a per-case constant: (1 &lt;&lt;
        /// 6) + (1 &gt;&gt; 2) = 64 for Basic and (2 &lt;&lt; 6) + (2 &gt;&gt; 2) = 128 for
        /// EntraId. A null payload hashes as 0. The Windows case hashes to its tag, 0.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp) =>
            this is Basic _bas ? -1640531527 + ((_bas.item?.GetHashCode() ?? 0) + ((1 << 6) + (1 >> 2)))
            : this is EntraId _ent ? -1640531527 + ((_ent._accountId?.GetHashCode() ?? 0) + ((2 << 6) + (2 >> 2)))
            : Tag;

        /// <summary>
        /// Uses the F# generic equality comparer, so the plain and structural hashes match.
        /// </summary>
        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        /// <summary>
        /// Equal when the tags match and, for Basic or EntraId, when the payload strings are
        /// ordinally equal. Two Windows values are equal. A null argument or a different case gives
        /// false.
        /// </summary>
        public bool Equals(CredentialIdentifier obj, global::System.Collections.IEqualityComparer comp) =>
            obj is CredentialIdentifier _idx_
                ? Tag == _idx_.Tag
                    ? this is Basic _idx_bas
                        ? string.Equals(_idx_bas.item, ((Basic)_idx_).item)
                        : this is EntraId _idx_ent
                            ? string.Equals(_idx_ent._accountId, ((EntraId)_idx_)._accountId)
                            : true
                    : false
                : false;
        /// <summary>
        /// The argument is converted with "as", so anything that is not a CredentialIdentifier
        /// becomes null and compares as not equal.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) =>
            ((CredentialIdentifier)this).Equals(obj as CredentialIdentifier, comp);

        /// <summary>
        /// Same rules as the comparer overload: matching tag and an ordinally equal payload, with
        /// Windows equal to Windows.
        /// </summary>
        public bool Equals(CredentialIdentifier obj) =>
            obj is CredentialIdentifier _idx_
                ? Tag == _idx_.Tag
                    ? this is Basic _idx_bas
                        ? string.Equals(_idx_bas.item, ((Basic)_idx_).item)
                        : this is EntraId _idx_ent
                            ? string.Equals(_idx_ent._accountId, ((EntraId)_idx_)._accountId)
                            : true
                    : false
                : false;
        /// <summary>
        /// The type test keeps a foreign object or null from reaching the typed overload, so those
        /// give false.
        /// </summary>
        public sealed override bool Equals(object obj) => obj is CredentialIdentifier && Equals((CredentialIdentifier)obj);
    }

    /// <summary>
    /// Two-case value for a service: OnPrem wraps an OnPremServiceInfo and Cloud wraps a
    /// CloudServiceInfo. The properties below work out ports, SSL flags, paths and the host from
    /// the case, and makeUrl combines them into request URLs. Tag is 1 for Cloud and 0 otherwise.
    /// The casts in CompareTo, GetHashCode, Equals and CommonPath take any value that is not OnPrem
    /// to be Cloud.
    /// </summary>
    [Serializable]
    [RequireQualifiedAccess]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class ServiceInfo : IEquatable<ServiceInfo>, global::System.Collections.IStructuralEquatable, IComparable<ServiceInfo>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// The constructor is internal, limiting the cases to the nested OnPrem and Cloud classes.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ServiceInfo))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ServiceInfo()
        { }

        /// <summary>
        /// On-premises case. Its record supplies host, instance, tenant, identifier and the three
        /// endpoint settings.
        /// </summary>
        [Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(OnPremDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class OnPrem : ServiceInfo
        {
            /// <summary>
            /// Payload that the port, SSL and path properties read directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly OnPremServiceInfo item;

            [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ServiceInfo))]
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal OnPrem(OnPremServiceInfo item)
            {
                this.item = item;
            }
            [global::System.Diagnostics.DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public OnPremServiceInfo Item { [global::System.Diagnostics.DebuggerNonUserCode] get => item; }
        }

        /// <summary>
        /// Cloud case. Its record supplies environment, tenant and account id. The host, scheme and
        /// ports come from constants.
        /// </summary>
        [Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(CloudDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Cloud : ServiceInfo
        {
            /// <summary>
            /// Payload read by CommonPath, CompareTo, GetHashCode and Equals.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly CloudServiceInfo item;

            [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ServiceInfo))]
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal Cloud(CloudServiceInfo item)
            {
                this.item = item;
            }
            [global::System.Diagnostics.DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public CloudServiceInfo Item { [global::System.Diagnostics.DebuggerNonUserCode] get => item; }
        }

        /// <summary>
        /// Debugger proxy that shows the on-premises record as Item.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal class OnPremDebugView
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal OnPrem _obj;

            [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ServiceInfo))]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public OnPremDebugView(OnPrem obj)
            {
                this._obj = obj;
            }
            [global::System.Diagnostics.DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public OnPremServiceInfo Item { [global::System.Diagnostics.DebuggerNonUserCode] get => _obj.item; }
        }

        /// <summary>
        /// Debugger proxy that shows the cloud record as Item.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal class CloudDebugView
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal Cloud _obj;

            [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ServiceInfo))]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public CloudDebugView(Cloud obj)
            {
                this._obj = obj;
            }
            [global::System.Diagnostics.DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public CloudServiceInfo Item { [global::System.Diagnostics.DebuggerNonUserCode] get => _obj.item; }
        }

        /// <summary>
        /// Wraps an on-premises record. TryParse uses it for every non-cloud host.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static ServiceInfo NewOnPrem(OnPremServiceInfo item)
        {
            return new OnPrem(item);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsOnPrem => this is OnPrem;

        /// <summary>
        /// Wraps a cloud record. TryParse uses it when the host matches either cloud constant.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static ServiceInfo NewCloud(CloudServiceInfo item)
        {
            return new Cloud(item);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsCloud => this is Cloud;

        /// <summary>
        /// 1 for Cloud and 0 for anything else. Ordering and equality compare this value first.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public int Tag => this is Cloud ? 1 : 0;

        /// <summary>
        /// Debugger display text, produced by the F# structured "%+0.8A" formatter.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ServiceInfo, string>>(new PrintfFormat<FSharpFunc<ServiceInfo, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

        /// <summary>
        /// OnPrem sorts before Cloud by tag difference. Within a case it defers to the record's
        /// structural comparison with the F# generic comparer. A null argument gives 1.
        /// </summary>
        public int CompareTo(ServiceInfo obj) =>
            obj is ServiceInfo _jdx
                ? Tag == _jdx.Tag
                    ? this is OnPrem _idx_onp
                        ? _idx_onp.item.CompareTo(((OnPrem)_jdx).item, LanguagePrimitives.GenericComparer)
                        : ((Cloud)this).item.CompareTo(((Cloud)_jdx).item, LanguagePrimitives.GenericComparer)
                    : Tag - _jdx.Tag
                : 1;
        /// <summary>
        /// The argument must be a ServiceInfo or null, because the cast throws for any other type.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((ServiceInfo)obj);
        /// <summary>
        /// Same ordering as the typed overload, except that the given comparer is passed down to
        /// the record comparison.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp) {
            var _idx = (ServiceInfo)obj;
            return _idx is ServiceInfo _idx_idx
                ? Tag == _idx_idx.Tag
                    ? this is OnPrem _idx_onp
                        ? _idx_onp.item.CompareTo(((OnPrem)_idx).item, comp)
                        : ((Cloud)this).item.CompareTo(((Cloud)_idx).item, comp)
                    : Tag - _idx_idx.Tag
                : 1;
        }
        /// <summary>
        /// The record's hash plus a fixed offset and a case constant: (0 &lt;&lt; 6) + (0 &gt;&gt;
        /// 2) = 0 for OnPrem and (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64 for Cloud. Equal records in
        /// different cases therefore hash differently.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp) =>
            this is OnPrem _onp
                ? -1640531527 + (_onp.item.GetHashCode(comp) + ((0 << 6) + (0 >> 2)))
                : -1640531527 + (((Cloud)this).item.GetHashCode(comp) + ((1 << 6) + (1 >> 2)));

        /// <summary>
        /// Uses the F# generic equality comparer, so the plain and structural hashes agree.
        /// </summary>
        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        /// <summary>
        /// Equal when both have the same case and structurally equal records under the given
        /// comparer. A null argument gives false.
        /// </summary>
        public bool Equals(ServiceInfo obj, global::System.Collections.IEqualityComparer comp) =>
            obj is ServiceInfo _idx_
                ? Tag == _idx_.Tag
                    ? this is OnPrem _idx_onp
                        ? _idx_onp.item.Equals(((OnPrem)_idx_).item, comp)
                        : ((Cloud)this).item.Equals(((Cloud)_idx_).item, comp)
                    : false
                : false;
        /// <summary>
        /// The type test turns a null or foreign object into false before the typed overload is
        /// reached.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) =>
            obj is ServiceInfo && Equals((ServiceInfo)obj, comp);

        /// <summary>
        /// Application port. For OnPrem it is the explicit port when one is set (port.Tag 1 means
        /// ValueSome), otherwise 443 with SSL or 80 without. Cloud gives 443. For example, useSsl
        /// false with no port gives 80, and ValueSome 8080 gives 8080 regardless of SSL.
        /// </summary>
        public ushort Port {
            get {
                switch (this) {
                    case ServiceInfo.OnPrem p:
                        var port = p.item.applicationService.port;
                        return port.Tag == 1 ? port.Item : (ushort)(p.item.applicationService.useSsl ? 443 : 80);
                    default: return 443;
                }
            }
        }
        /// <summary>
        /// SSL flag of the OData endpoint for OnPrem; Cloud gives false. makeUrl reads the
        /// on-premises flag directly and uses https for cloud without consulting this property.
        /// </summary>
        public bool ODataUseSsl {
            get {
                switch (this) {
                    case ServiceInfo.OnPrem p: return p.item.ODataServices.useSsl;
                    default: return false;
                }
            }
        }
        /// <summary>
        /// SSL flag of the developer endpoint for OnPrem; Cloud gives false. makeUrl does not
        /// consult it for cloud either.
        /// </summary>
        public bool DeveloperUseSsl {
            get {
                switch (this) {
                    case ServiceInfo.OnPrem p: return p.item.DeveloperServices.useSsl;
                    default: return false;
                }
            }
        }
        /// <summary>
        /// OData port. For OnPrem it is the explicit port when one is set, otherwise 7048. Cloud
        /// also reports 7048, but makeUrl leaves the port unset for cloud URLs.
        /// </summary>
        public ushort ODataPort {
            get {
                switch (this) {
                    case ServiceInfo.OnPrem p:
                        var port = p.item.ODataServices.port;
                        return port.Tag == 1 ? port.Item : (ushort)7048;
                    default: return 7048;
                }
            }
        }
        /// <summary>
        /// Developer port. For OnPrem it is the explicit port when one is set, otherwise 7049.
        /// Cloud reports 7049, which makeUrl does not apply.
        /// </summary>
        public ushort DevPort {
            get {
                switch (this) {
                    case ServiceInfo.OnPrem p:
                        var port = p.item.DeveloperServices.port;
                        return port.Tag == 1 ? port.Item : (ushort)7049;
                    default: return 7049;
                }
            }
        }
        /// <summary>
        /// First path part shared by every endpoint, ending in '/'. For OnPrem it is the instance,
        /// so "BC" gives "BC/" and an empty instance gives "/". For Cloud it is
        /// "tenant/environment/" when the tenant is non-empty and just "environment/" otherwise.
        /// </summary>
        internal string CommonPath {
            get {
                switch (this) {
                    case ServiceInfo.OnPrem p: return $"{p.item.Instance}/";
                    // The Length check needs a non-null tenant. TryParse sets it to "" rather than
                    // null when there is no tenant GUID, so that case reaches the environment-only
                    // branch below.
                    case ServiceInfo.Cloud c when c.item.Tenant.Length > 0: return $"{c.item.Tenant}/{c.item.Environment}/";
                    default: return $"{((ServiceInfo.Cloud)this).item.Environment}/";
                }
            }
        }
        /// <summary>
        /// Base path for OData requests: "v2.0/" for cloud, then CommonPath, then the automation
        /// API path. A cloud tenant "t" with environment "Production" gives
        /// "v2.0/t/Production/api/microsoft/automation/v2.0/", and an on-premises instance "BC"
        /// gives "BC/api/microsoft/automation/v2.0/".
        /// </summary>
        internal string OdataPath => $"{(this is ServiceInfo.Cloud ? "v2.0/" : "")}{CommonPath}api/microsoft/automation/v2.0/";
        /// <summary>
        /// Base path for developer requests, built the same way: a cloud environment "Sandbox" with
        /// no tenant gives "v2.0/Sandbox/dev/", and instance "BC" gives "BC/dev/".
        /// </summary>
        internal string DevPath => $"{(this is ServiceInfo.Cloud ? "v2.0/" : "")}{CommonPath}dev/";

        /// <summary>
        /// Builds an absolute URI for one endpoint: base path plus the relative path, and an
        /// optional query string. A null query is the F# None and adds nothing. The relative path
        /// is appended as given, so callers pass it without a leading slash.
        /// </summary>
        internal Uri makeUrl(ServiceEndPoint endPoint, string path, [OptionalArgument] FSharpOption<string> query = null)
        {
            var instance = this;

            // A fresh UriBuilder. Scheme, host, path and query are set below. The port is set only
            // for OnPrem, so cloud URLs keep the builder's unset port and use the https default.
            var builder = new UriBuilder();

            // On-premises endpoints each have their own SSL flag and resolved port. For example,
            // ODataServices with useSsl false and no port becomes http on 7048, and Application
            // with SSL and no port becomes https on 443.
            if (this is ServiceInfo.OnPrem onp) {
                (var useSsl, var port) =
                    endPoint switch {
                        { IsApplication: true } => (onp.item.applicationService.useSsl, instance.Port),
                        { IsODataServices: true } => (onp.item.ODataServices.useSsl, instance.ODataPort),
                        _ => (onp.item.DeveloperServices.useSsl, instance.DevPort)
                    };

                // The resolved port is always written, even when it is the scheme default.
                // UriBuilder then omits a default port from the final text.
                builder.Port = port;
                builder.Scheme = useSsl ? "https" : "http";
                // The host comes from the record as stored. TryParse takes it from the parsed Uri.
                builder.Host = onp.item.HostName;
            } else {
                // Cloud requests use https. Application goes to cloudHostName, while OData and
                // developer requests go to the API host. The final default arm is reached by no
                // ServiceEndPoint value that the public properties hand out.
                builder.Scheme = "https";
                builder.Host = 
                    endPoint switch {
                        { IsApplication: true } => cloudHostName,
                        { IsODataServices: true} or { IsDevServices: true } => cloudApiHostName,
                        _ => cloudHostName
                    };
            }
            // The endpoint chooses the base path, and the caller's relative path is appended.
            // Instance "BC" with DevServices and "packages/" gives "BC/dev/packages/".
            builder.Path =
                (endPoint switch { 
                    var s when s.IsApplication => instance.CommonPath,
                    var s when s.IsODataServices => instance.OdataPath,
                    _ => instance.DevPath
                    }) + path;

            // For OnPrem, "tenant=<escaped tenant>" and the caller's query are joined with '&'. A
            // missing tenant, a null query and any empty string are dropped, so tenant "t 1" with
            // "$top=1" gives "tenant=t%201&$top=1", and neither gives "". Cloud uses the caller's
            // query alone, or "".
            builder.Query =
                this is ServiceInfo.OnPrem tenantSource
                    ? String.Join("&",
                        new[] {
                            tenantSource.item.Tenant is FSharpOption<string> tenant
                                ? FSharpOption<string>.Some($"tenant={Uri.EscapeDataString(tenant.Value)}")
                                : FSharpOption<string>.None,
                            query }
                        .Where(x => x != null)
                        .Select(x => x.Value)
                        .Where(s => !String.IsNullOrEmpty(s)))
                    : query != null ? query.Value : "";

            // Reading Uri at this point assembles every part set above into one absolute URI.
            return builder.Uri;
        }

        public Uri ApplicationUrl => makeUrl(ServiceEndPoint.Application, "");
        /// <summary>
        /// OData companies list limited by "$top=1" to a single entry. For OnPrem any tenant query
        /// is placed in front of it.
        /// </summary>
        public Uri CompaniesUrl => makeUrl(ServiceEndPoint.ODataServices, "companies/", FSharpOption<string>.Some("$top=1"));
        /// <summary>
        /// OData extensions of one company. The id is placed in the parentheses as given, without
        /// escaping here.
        /// </summary>
        public Uri ExtensionsUrl(string companyId) => makeUrl(ServiceEndPoint.ODataServices, $"companies({companyId})/extensions/", null);
        /// <summary>
        /// Developer metadata endpoint under DevPath.
        /// </summary>
        public Uri DevMetadataUrl => makeUrl(ServiceEndPoint.DevServices, "metadata/");
        /// <summary>
        /// Developer packages endpoint under DevPath.
        /// </summary>
        public Uri DevPackagesUrl => makeUrl(ServiceEndPoint.DevServices, "packages/");

        /// <summary>
        /// Host name for display and matching. Cloud reports the application host even though OData
        /// and developer URLs use the API host.
        /// </summary>
        public string Host => this is ServiceInfo.Cloud ? cloudHostName : ((ServiceInfo.OnPrem)this).item.HostName;

        public static FSharpValueOption<Tuple<ServiceInfo, BcServiceInfo.Credentials>> TryParse(string connectionString)
        {
            FSharpValueOption<Uri> optUri = TryCreateHttpUri(connectionString);

            // Tag 0 is ValueNone. Text that already names a scheme is not retried, so a wrong
            // scheme cannot be turned into http.
            if (optUri.Tag == 0)
                optUri = connectionString.Contains("://")
                    ? FSharpValueOption<Uri>.ValueNone
                    : TryCreateHttpUri("http://" + connectionString);

            if (optUri.Tag == 1)
            {
                var uri = optUri.Item;
                var segments = uri.Segments;

                // Both cloud hosts are matched case-insensitively and lead to the same Cloud
                // parsing.
                if (uri.Host.Equals(cloudHostName, StringComparison.OrdinalIgnoreCase) || uri.Host.Equals(cloudApiHostName, StringComparison.OrdinalIgnoreCase))
                {
                    string tId = null;
                    string env = null;

                    Guid tenantId;
                    bool isGuid;
                    // Segment 1 may hold the tenant id or the environment. Segment 2, held in
                    // accountId, is the environment when segment 1 is a GUID.
                    var id = GetPathSegment(segments, 1);
                    var accountId = GetPathSegment(segments, 2);
                    
                    // A tenant is recorded only when segment 1 parses as a GUID and a second
                    // segment follows. A path "/<guid>/Sandbox" gives the normalised lowercase
                    // GUID text as tenant and "Sandbox" as environment. "/Production" gives tenant
                    // "" and environment "Production". A GUID with nothing after it becomes the
                    // environment, with an empty tenant.
                    if ((isGuid = Guid.TryParse(id, out tenantId)) && (accountId.Length > 0))
                    {
                        tId = tenantId.ToString();
                        env = accountId;
                    }
                    else {
                        tId = "";
                        env = id;
                    }

                    // The cloud record's account id is "", and the credentials are EntraId with
                    // all four fields empty, so the caller must fill them in.
                    return FSharpValueOption<Tuple<ServiceInfo, Credentials>>
                        .NewValueSome(new Tuple<ServiceInfo, Credentials>(
                            ServiceInfo.NewCloud(
                                new CloudServiceInfo(env, tId, "")),
                            Credentials.NewEntraIdCredentials(new BcCredentialManager.EntraIdCredentials("", "", "", ""))));
                }
                else
                {
                    // User info "u:pw" gives Basic(u, pw), plain "u" gives Basic(u, ""), and no
                    // user info gives Windows. Only the first two colon-separated parts are read.
                    Credentials identifier =
                        uri.UserInfo.Length > 0
                            ? Credentials.NewBasicCredentials(
                                  uri.UserInfo.Contains(':')
                                      ? (uri.UserInfo.Split(":") is var cp ? new BcCredentialManager.BasicCredentials(cp[0], cp[1]) : null)
                                      : new BcCredentialManager.BasicCredentials(uri.UserInfo, "")
                              )
                            : Credentials.WindowsCredentials;

                    // The tenant is read from the query case-insensitively. It is None when the
                    // query has no "tenant" pair.
                    var tenant = FindQueryValue(uri, "tenant");
                    
                    // Only the https scheme turns SSL on. http leaves it off.
                    var useSsl = true == String.Equals(uri.Scheme, Uri.UriSchemeHttps);

                    var port = ushort.TryParse($"{uri.Port}", out ushort p) ? p : (ushort)0;
                    var appService = new EndPointInfo(useSsl, EndPointInfo.NonDefaultPortVOption(port, (ushort)(useSsl ? 443 : 80)));
                    // OData and developer endpoints keep their defaults, with no SSL and no
                    // explicit port, so they resolve to http on 7048 and 7049 until changed. The
                    // identifier is Basic with the user name of Basic credentials, else Windows.
                    var serviceInfo = OnPremServiceInfo.Default;

                    return FSharpValueOption<Tuple<ServiceInfo, Credentials>>
                        .NewValueSome(new Tuple<ServiceInfo, Credentials>(
                            ServiceInfo.NewOnPrem(new OnPremServiceInfo(uri.Host, GetPathSegment(segments, 1), tenant,
                                identifier is Credentials.BasicCredentials basic ? CredentialIdentifier.NewBasic(basic.item.userNameValue) : serviceInfo.Identifier,
                                appService, serviceInfo.ODataServices, serviceInfo.DeveloperServices)),
                            identifier));
                }
            }
            else {
                return FSharpValueOption<Tuple<ServiceInfo, Credentials>>.ValueNone;
            }
        }

        /// <summary>
        /// "OnPrem" for the on-premises case and "Cloud" for everything else.
        /// </summary>
        public string ServiceType {
            get {
                switch (this)
                {
                    case ServiceInfo.OnPrem: return "OnPrem";
                    default: return "Cloud";
                }
            }
        }
        /// <summary>
        /// A new dictionary on each read. Cloud adds only "ServiceType". OnPrem adds only
        /// "OnPremAuthType": "Windows", "Basic", or "Unknown", which covers the EntraId identifier.
        /// </summary>
        public Dictionary<string, string> TelemetryArgs {
            get {
                Dictionary<string, string> dict = new();
                switch (this)
                {
                    case ServiceInfo.Cloud:
                        dict.Add("ServiceType", "Cloud");
                        break;
                    case ServiceInfo.OnPrem p:
                        dict.Add("OnPremAuthType",
                            p.item.Identifier switch
                            {
                                var _p when _p.IsWindows => "Windows",
                                var _p when _p.IsBasic => "Basic",
                                _ => "Unknown"
                            });
                        break;
                }
                return dict;
            }
        }

        /// <summary>
        /// Delegates to the record's ToString, which gives the "on-prem:" or "cloud:" text.
        /// </summary>
        public override string ToString() => this switch { 
            OnPrem q => q.item.ToString(), 
            Cloud q => q.item.ToString(), 
            _ => base.ToString() };

        /// <summary>
        /// Equal when the argument has the same case and an equal record under the record's plain
        /// Equals. A null argument gives false.
        /// </summary>
        public bool Equals(ServiceInfo obj) =>
            this is ServiceInfo _idx
                ? (obj is ServiceInfo _idx_
                    ? (_idx.Tag == _idx_.Tag
                        ? (this is OnPrem) ? ((OnPrem)_idx).item.Equals(((OnPrem)_idx_).item) : ((Cloud)_idx).item.Equals(((Cloud)_idx_).item)
                        : false)
                    : false)
                : (obj is ServiceInfo ? false : true);
        /// <summary>
        /// The type test turns null and foreign objects into false.
        /// </summary>
        public sealed override bool Equals(object obj) => obj is ServiceInfo && Equals((ServiceInfo)obj);
    }

    /// <summary>
    /// Credential data paired with a ServiceInfo by TryParse. WindowsCredentials has no payload,
    /// BasicCredentials wraps a user name and password record, and EntraIdCredentials wraps a
    /// four-field record. Tag is 0, 1 and 2 for these cases, and it drives ordering, hashing and
    /// equality.
    /// </summary>
    [Serializable]
    [RequireQualifiedAccess]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class Credentials : IEquatable<Credentials>, global::System.Collections.IStructuralEquatable, IComparable<Credentials>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// The one payload-free Windows instance, returned by WindowsCredentials.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Credentials _unique_WindowsCredentials = new _WindowsCredentials();

        /// <summary>
        /// The constructor is internal, so only the nested case classes derive from this type.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Credentials))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal Credentials()
        { }
        /// <summary>
        /// Shared Windows credentials. TryParse returns them for an on-premises URI without user
        /// info.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static Credentials WindowsCredentials
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return _unique_WindowsCredentials; }
        }

        /// <summary>
        /// True for the internal _WindowsCredentials case, matched by type.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsWindowsCredentials => this is _WindowsCredentials;

        /// <summary>
        /// Basic case. TryParse builds it from the URI user info, and ServiceInfo.TryParse copies
        /// its user name into CredentialIdentifier.Basic.
        /// </summary>
        [Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(BasicCredentialsDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class BasicCredentials : Credentials
        {
            /// <summary>
            /// Payload read by comparison, hashing, equality and ToString.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly BcCredentialManager.BasicCredentials item;

            [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Credentials))]
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BasicCredentials(BcCredentialManager.BasicCredentials item)
            {
                this.item = item;
            }
            [global::System.Diagnostics.DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public BcCredentialManager.BasicCredentials Item { [global::System.Diagnostics.DebuggerNonUserCode] get => item; }
        }

        /// <summary>
        /// EntraId case. TryParse returns it with empty fields for every cloud URI.
        /// </summary>
        [Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(EntraIdCredentialsDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class EntraIdCredentials : Credentials
        {
            /// <summary>
            /// Payload read by comparison, hashing, equality and ToString.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly BcCredentialManager.EntraIdCredentials item;

            [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Credentials))]
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal EntraIdCredentials(BcCredentialManager.EntraIdCredentials item)
            {
                this.item = item;
            }
            [global::System.Diagnostics.DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public BcCredentialManager.EntraIdCredentials Item { [global::System.Diagnostics.DebuggerNonUserCode] get => item; }
        }

        /// <summary>
        /// Debugger proxy for the Windows case, which has no payload to show.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal class WindowsCredentialsDebugView
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal _WindowsCredentials _obj;

            [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Credentials))]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public WindowsCredentialsDebugView(_WindowsCredentials obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// Debugger proxy that shows the basic credential record as Item.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal class BasicCredentialsDebugView
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal BasicCredentials _obj;

            [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Credentials))]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public BasicCredentialsDebugView(BasicCredentials obj)
            {
                this._obj = obj;
            }
            [global::System.Diagnostics.DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public BcCredentialManager.BasicCredentials Item { [global::System.Diagnostics.DebuggerNonUserCode] get => _obj.item; }
        }

        /// <summary>
        /// Debugger proxy that shows the EntraId record as Item.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal class EntraIdCredentialsDebugView
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal EntraIdCredentials _obj;

            [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Credentials))]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public EntraIdCredentialsDebugView(EntraIdCredentials obj)
            {
                this._obj = obj;
            }
            [global::System.Diagnostics.DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public BcCredentialManager.EntraIdCredentials Item { [global::System.Diagnostics.DebuggerNonUserCode] get => _obj.item; }
        }

        /// <summary>
        /// Internal class for the Windows case, reached only through WindowsCredentials.
        /// </summary>
        [Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(WindowsCredentialsDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class _WindowsCredentials : Credentials
        {
            [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Credentials))]
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal _WindowsCredentials() : base()
            { }
        }

        /// <summary>
        /// Wraps a basic credential record in a new value on each call.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static Credentials NewBasicCredentials(BcCredentialManager.BasicCredentials item)
        {
            return new BasicCredentials(item);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsBasicCredentials => this is BasicCredentials;

        /// <summary>
        /// Wraps an EntraId record in a new value on each call.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static Credentials NewEntraIdCredentials(BcCredentialManager.EntraIdCredentials item)
        {
            return new EntraIdCredentials(item);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsEntraIdCredentials => this is EntraIdCredentials;

        /// <summary>
        /// EntraId is tested first, then Basic, and the rest is 0, so the tags are Windows 0, Basic
        /// 1 and EntraId 2.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public int Tag => this is EntraIdCredentials ? 2 : this is BasicCredentials ? 1 : 0;

        /// <summary>
        /// Debugger display text, produced by the F# structured "%+0.8A" formatter.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Credentials, string>>(new PrintfFormat<FSharpFunc<Credentials, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

        /// <summary>
        /// Orders by tag first: Windows, then Basic, then EntraId. Within Basic or EntraId it uses
        /// the payload record's structural comparison with the F# generic comparer. Two Windows
        /// values compare as 0, and a null argument gives 1.
        /// </summary>
        public int CompareTo(Credentials obj) =>
            obj is Credentials _jdx
                ? Tag == _jdx.Tag
                    ? this is BasicCredentials _bas
                        ? _bas.item.CompareTo((object)((BasicCredentials)_jdx).item, LanguagePrimitives.GenericComparer)
                        : this is EntraIdCredentials _ent 
                            ? _ent.item.CompareTo((object)((EntraIdCredentials)_jdx).item, LanguagePrimitives.GenericComparer)
                            : 0
                    : Tag - _jdx.Tag
                : 1;
        /// <summary>
        /// The argument must be a Credentials or null, because the cast throws for any other type.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((Credentials)obj);
        /// <summary>
        /// Same ordering as the typed overload, passing the given comparer down to the payload
        /// comparison.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp) {
            var _idx = (Credentials)obj;
            return _idx is Credentials _idx_idx
                ? Tag == _idx_idx.Tag
                    ? this is BasicCredentials _bas
                        ? _bas.item.CompareTo((object)((BasicCredentials)_idx).item, comp)
                        : this is EntraIdCredentials _ent
                            ? _ent.item.CompareTo((object)((EntraIdCredentials)_idx).item, comp)
                            : 0
                    : Tag - _idx_idx.Tag
                : 1;
        }
        /// <summary>
        /// The payload's structural hash plus a fixed offset and a case constant of 64 for Basic
        /// and 128 for EntraId. The Windows case hashes to 0.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp) =>
            this is BasicCredentials _bas ? -1640531527 + (_bas.item.GetHashCode(comp) + ((1 << 6) + (1 >> 2)))
            : this is EntraIdCredentials _ent ? -1640531527 + (_ent.item.GetHashCode(comp) + ((2 << 6) + (2 >> 2)))
            : Tag;

        /// <summary>
        /// Uses the F# generic equality comparer, so the plain and structural hashes agree.
        /// </summary>
        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        /// <summary>
        /// Same tag and structurally equal payloads under the given comparer. Windows equals
        /// Windows. Null or a different case gives false.
        /// </summary>
        public bool Equals(Credentials obj, global::System.Collections.IEqualityComparer comp) =>
            obj is Credentials _idx_
                ? Tag == _idx_.Tag
                    ? this is BasicCredentials _bas
                        ? _bas.item.Equals(((BasicCredentials)_idx_).item, comp)
                        : this is EntraIdCredentials _ent
                            ? _ent.item.Equals(((EntraIdCredentials)_idx_).item, comp)
                            : true
                    : false
                : false;
        /// <summary>
        /// The "as" conversion turns foreign objects into null, which then compares as not equal.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) =>
            ((Credentials)this).Equals(obj as Credentials, comp);

        /// <summary>
        /// "Basic " or "EntraId " followed by the payload record's own text, or "Windows" for the
        /// payload-free case.
        /// </summary>
        public override string ToString() => 
            this switch
            {
                var q when q is BasicCredentials _bas => $"Basic {_bas.item}",
                var q when q is EntraIdCredentials _ent => $"EntraId {_ent.item}",
                _ => "Windows"
            };

        /// <summary>
        /// Same tag and payloads equal by their plain Equals. Windows equals Windows.
        /// </summary>
        public bool Equals(Credentials obj) =>
            obj is Credentials _idx_
                ? Tag == _idx_.Tag
                    ? this is BasicCredentials _idx_bas
                        ? _idx_bas.item.Equals(((BasicCredentials)_idx_).item)
                        : this is EntraIdCredentials _idx_ent
                            ? _idx_ent.item.Equals(((EntraIdCredentials)_idx_).item)
                            : true
                    : false
                : false;
        /// <summary>
        /// The type test guards the typed overload against null and foreign objects.
        /// </summary>
        public sealed override bool Equals(object obj) => obj is Credentials && Equals((Credentials)obj);
    }

    /// <summary>
    /// Settings for one on-premises endpoint: an SSL flag and an optional explicit port. ValueNone
    /// means the endpoint's default, which ServiceInfo resolves to 80 or 443 for the application,
    /// 7048 for OData and 7049 for developer services.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class EndPointInfo : IEquatable<EndPointInfo>, global::System.Collections.IStructuralEquatable, IComparable<EndPointInfo>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Chooses https over http for this endpoint in makeUrl. Application also uses it to pick
        /// 443 or 80 when no port is set.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal bool useSsl;
        /// <summary>
        /// Explicit port, or ValueNone to use the endpoint default. TryParse stores a port here
        /// only when it is not 0 and not the scheme default.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal FSharpValueOption<ushort> port;

        /// <summary>
        /// Stores both values as given. NonDefaultPortVOption is the helper for turning a raw port
        /// into the optional form.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EndPointInfo))]
        public EndPointInfo(bool useSsl, FSharpValueOption<ushort> port)
        {
            this.useSsl = useSsl;
            this.port = port;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public bool UseSsl { [global::System.Diagnostics.DebuggerNonUserCode] get => useSsl; }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpValueOption<ushort> Port { [global::System.Diagnostics.DebuggerNonUserCode] get => port; }

        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<EndPointInfo, string>>(new PrintfFormat<FSharpFunc<EndPointInfo, string>, global::Microsoft.FSharp.Core.Unit, string, string, EndPointInfo>("%+A")).Invoke(this);
        /// <summary>
        /// Non-SSL sorts before SSL, because the result is 0 - 1 = -1 when only the other value
        /// uses SSL. Ties are broken by F# generic comparison of the ports. A null argument gives
        /// 1.
        /// </summary>
        public int CompareTo(EndPointInfo obj) =>
            obj == null ? 1 :
            ((useSsl ? 1 : 0) - (obj.useSsl ? 1 : 0)) is var x && x != 0 ? x :
            port.CompareTo((object)obj.port, LanguagePrimitives.GenericComparer);
        /// <summary>
        /// The argument must be an EndPointInfo or null, because the cast throws for any other
        /// type.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((EndPointInfo)obj);
        /// <summary>
        /// Same ordering as the typed overload, with the given comparer applied to the ports.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp) =>
            obj == null ? 1 :
            ((useSsl ? 1 : 0) - (((EndPointInfo)obj).useSsl ? 1 : 0)) is var x && x != 0 ? x :
            port.CompareTo((object)((EndPointInfo)obj).port, comp);
        /// <summary>
        /// The port hash gets a fixed offset and is then shifted and folded with the SSL bit.
        /// Endpoints that differ only in the SSL flag get different hashes.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
            int a = -1640531527 + port.GetHashCode(comp);
            return -1640531527 + ((useSsl ? 1 : 0) + ((a << 6) + (a >> 2)));
        }
        /// <summary>
        /// Uses the F# generic equality comparer, so the plain and structural hashes agree.
        /// </summary>
        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        /// <summary>
        /// Equal SSL flags and ports equal under the given comparer. A null argument gives false.
        /// </summary>
        public bool Equals(EndPointInfo obj, global::System.Collections.IEqualityComparer comp) =>
            obj is EndPointInfo _o && 
            useSsl == _o.useSsl &&
            port.Equals((object)_o.port, comp);
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) => obj is EndPointInfo _o && Equals(_o, comp);

        /// <summary>
        /// A new value with no SSL and no explicit port, giving http on the endpoint's default
        /// port. OnPremServiceInfo.Default uses it for all three endpoints.
        /// </summary>
        public static EndPointInfo Default => new (false, FSharpValueOption<ushort>.ValueNone);
        /// <summary>
        /// Keeps a port only when it differs from the given default and from 0. (443, 443) gives
        /// ValueNone, (0, 80) gives ValueNone, and (8443, 443) gives ValueSome 8443.
        /// </summary>
        public static FSharpValueOption<ushort> NonDefaultPortVOption(ushort port, ushort defaultPort) => port == defaultPort || port == (ushort)0 ? FSharpValueOption<ushort>.ValueNone : FSharpValueOption<ushort>.NewValueSome(port);
        /// <summary>
        /// Equal SSL flags and ports equal under F# equality, where ValueNone equals only
        /// ValueNone.
        /// </summary>
        public bool Equals(EndPointInfo obj) => obj is EndPointInfo _o && useSsl == _o.useSsl && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(port, _o.port);
        /// <summary>
        /// The type test turns null and foreign objects into false.
        /// </summary>
        public sealed override bool Equals(object obj) => obj is EndPointInfo _o && Equals(_o); 
    }

    /// <summary>
    /// Record describing one on-premises service. It holds host, instance, optional tenant, the
    /// kind of identity used, and the settings of the three endpoints. ServiceInfo.OnPrem wraps it,
    /// and its properties are read by the port, SSL, path and telemetry members there.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class OnPremServiceInfo : IEquatable<OnPremServiceInfo>, global::System.Collections.IStructuralEquatable, IComparable<OnPremServiceInfo>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Host name placed in every on-premises URL and returned by ServiceInfo.Host.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string hostName;
        /// <summary>
        /// First path segment in every on-premises URL; an empty value leaves the path starting
        /// with "/".
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string instance;
        /// <summary>
        /// Null means no tenant; this is the F# None. When present, makeUrl adds
        /// "tenant=&lt;escaped value&gt;" to every on-premises query.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal FSharpOption<string> tenant;
        /// <summary>
        /// The kind of identity used. TelemetryArgs reports it, and TryParse sets Basic with the
        /// user name or falls back to Windows.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal CredentialIdentifier identifier;
        /// <summary>
        /// Application endpoint settings, read by Port and by makeUrl for
        /// ServiceEndPoint.Application.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal EndPointInfo applicationService;
        /// <summary>
        /// OData endpoint settings, read by ODataUseSsl, ODataPort and makeUrl.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal EndPointInfo oDataServices;
        /// <summary>
        /// Developer endpoint settings, read by DeveloperUseSsl, DevPort and makeUrl.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal EndPointInfo developerServices;

        /// <summary>
        /// Stores each field as given.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(OnPremServiceInfo))]
        public OnPremServiceInfo(string hostName, string instance, FSharpOption<string> tenant, CredentialIdentifier identifier, EndPointInfo applicationService, EndPointInfo oDataServices, EndPointInfo developerServices)
        {
            this.hostName = hostName;
            this.instance = instance;
            this.tenant = tenant;
            this.identifier = identifier;
            this.applicationService = applicationService;
            this.oDataServices = oDataServices;
            this.developerServices = developerServices;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string HostName { [global::System.Diagnostics.DebuggerNonUserCode] get => hostName; }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Instance { [global::System.Diagnostics.DebuggerNonUserCode] get => instance; }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpOption<string> Tenant { [global::System.Diagnostics.DebuggerNonUserCode] get => tenant; }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public CredentialIdentifier Identifier { [global::System.Diagnostics.DebuggerNonUserCode] get => identifier; }
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public EndPointInfo ApplicationService { [global::System.Diagnostics.DebuggerNonUserCode] get => applicationService; }
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public EndPointInfo ODataServices { [global::System.Diagnostics.DebuggerNonUserCode] get => oDataServices; }
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public EndPointInfo DeveloperServices { [global::System.Diagnostics.DebuggerNonUserCode] get => developerServices; }

        /// <summary>
        /// Compares field by field, stopping at the first non-zero result. The order is host and
        /// instance ordinally, then tenant under F# generic comparison, then identifier, then the
        /// application, OData and developer endpoints. A null argument gives 1.
        /// </summary>
        public int CompareTo(OnPremServiceInfo obj) {
            var @this = this;
            return obj == null ? 1 : 
                string.CompareOrdinal(@this.hostName, obj.hostName) is var x1 && x1 != 0 ? x1 : 
                string.CompareOrdinal(@this.instance, obj.instance) is var x2 && x2 != 0 ? x2 : 
                LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, @this.tenant, obj.tenant) is var x3 && x3 != 0 ? x3 : 
                @this.identifier.CompareTo(obj.identifier, LanguagePrimitives.GenericComparer) is var x4 && x4 != 0 ? x4 : 
                @this.applicationService.CompareTo(obj.applicationService, LanguagePrimitives.GenericComparer) is var x5 && x5 != 0 ? x5 : 
                @this.oDataServices.CompareTo(obj.oDataServices, LanguagePrimitives.GenericComparer) is var x6 && x6 != 0 ? x6 : 
                @this.developerServices.CompareTo(obj.developerServices, LanguagePrimitives.GenericComparer);
        }
        /// <summary>
        /// The argument must be an OnPremServiceInfo or null, because the cast throws for any other
        /// type.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((OnPremServiceInfo)obj);
        /// <summary>
        /// Same field order as the typed overload, passing the given comparer to tenant, identifier
        /// and endpoints. Host and instance stay ordinal.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp) {
            var @this = this; return obj == null ? 1 : 
                string.CompareOrdinal(@this.hostName, ((OnPremServiceInfo)obj).hostName) is var x && (x != 0) ? x : 
                string.CompareOrdinal(@this.instance, ((OnPremServiceInfo)obj).instance) is var x1 && (x1 != 0) ? x1 : 
                LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.tenant, ((OnPremServiceInfo)obj).tenant) is var x2 && (x2 != 0) ? x2 : 
                @this.identifier.CompareTo(((OnPremServiceInfo)obj).identifier, comp) is var x3 && (x3 != 0) ? x3 : 
                @this.applicationService.CompareTo(((OnPremServiceInfo)obj).applicationService, comp) is var x4 && (x4 != 0) ? x4 : 
                @this.oDataServices.CompareTo(((OnPremServiceInfo)obj).oDataServices, comp) is var x5 && (x5 != 0) ? x5 : 
                @this.developerServices.CompareTo(((OnPremServiceInfo)obj).developerServices, comp);
        }
        /// <summary>
        /// Folds the fields from last to first. Each step computes offset + fieldHash + (a &lt;&lt;
        /// 6) + (a &gt;&gt; 2), so swapping two field values changes the hash. Null host or
        /// instance strings count as 0.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
            int a = 0;
            a = -1640531527 + (this.developerServices.GetHashCode(comp) + ((a << 6) + (a >> 2)));
            a = -1640531527 + (this.oDataServices.GetHashCode(comp) + ((a << 6) + (a >> 2)));
            a = -1640531527 + (this.applicationService.GetHashCode(comp) + ((a << 6) + (a >> 2)));
            a = -1640531527 + (this.identifier.GetHashCode(comp) + ((a << 6) + (a >> 2)));
            a = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.tenant) + ((a << 6) + (a >> 2)));
            a = -1640531527 + ((this.instance?.GetHashCode() ?? 0) + ((a << 6) + (a >> 2)));
            a = -1640531527 + ((this.hostName?.GetHashCode() ?? 0) + ((a << 6) + (a >> 2)));
            return a;
        }
        /// <summary>
        /// Uses the F# generic equality comparer, so the plain and structural hashes agree.
        /// </summary>
        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        /// <summary>
        /// Every field must match. Host and instance use ordinal string equality, the tenant uses
        /// F# equality under the comparer, and the rest use their own structural Equals. A null
        /// argument gives false.
        /// </summary>
        public bool Equals(OnPremServiceInfo obj, global::System.Collections.IEqualityComparer comp) =>
            obj is OnPremServiceInfo _o && 
            string.Equals(this.hostName, _o.hostName) && 
            string.Equals(this.instance, _o.instance) &&
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.tenant, _o.tenant) &&
            this.identifier.Equals(_o.identifier, comp) && 
            this.applicationService.Equals(_o.applicationService, comp) && 
            this.oDataServices.Equals(_o.oDataServices, comp) &&
            this.developerServices.Equals(_o.developerServices, comp);
        /// <summary>
        /// The type test turns null and foreign objects into false.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) => obj is OnPremServiceInfo _o && Equals(_o, comp);

        /// <summary>
        /// Empty host and instance, no tenant, Windows identity and default endpoints. TryParse
        /// takes its OData and developer settings and its fallback identifier from here.
        /// </summary>
        public static OnPremServiceInfo Default => new("", "", null, CredentialIdentifier.Windows, EndPointInfo.Default, EndPointInfo.Default, EndPointInfo.Default);

        /// <summary>
        /// Builds a colon-separated "on-prem:" text from several parts. These are the scheme, the
        /// host and the application port text, which is empty when no port is set. Then come the
        /// instance, the tenant text with a leading ':' when a tenant is present, and the OData and
        /// developer port values. The text is passed through Uri before it is returned.
        /// </summary>
        public override string ToString() {
            var scheme = this.applicationService.useSsl ? "https" : "http";
            var appPort = this.applicationService.port;
            var portText = appPort.Tag == 1 ? appPort.Item.ToString() : "";
            var tenantText = this.tenant != null ? ":" + this.tenant.Value : "";
            return new Uri(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat
                <string, global::Microsoft.FSharp.Core.Unit, string, string
                , Tuple<string, string, string, string, string, FSharpValueOption<ushort>, FSharpValueOption<ushort>>>
                ("on-prem:%P():%P():%P():%P():%P():%P():%P()"
                , new object[] { scheme, this.hostName, portText, this.instance, tenantText, this.oDataServices.port, this.developerServices.port }
                , null))).ToString();
        }
        /// <summary>
        /// All fields equal: host and instance ordinally, the tenant by F# equality where None
        /// equals only None, and the rest by their own Equals.
        /// </summary>
        public bool Equals(OnPremServiceInfo obj) =>
            obj is OnPremServiceInfo _o &&
            string.Equals(this.hostName, _o.hostName) &&
            string.Equals(this.instance, _o.instance) &&
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<string>>(this.tenant, _o.tenant) &&
            this.identifier.Equals(_o.identifier) &&
            this.applicationService.Equals(_o.applicationService) &&
            this.oDataServices.Equals(_o.oDataServices) &&
            this.developerServices.Equals(_o.developerServices);
        /// <summary>
        /// The type test turns null and foreign objects into false.
        /// </summary>
        public sealed override bool Equals(object obj) => obj is OnPremServiceInfo _o && Equals(_o);
    }

    /// <summary>
    /// Record describing one cloud service by environment, tenant and account id. ServiceInfo.Cloud
    /// wraps it. CommonPath puts the tenant in the path only when it is non-empty, and TryParse
    /// sets it to "" when the URL has no tenant GUID.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class CloudServiceInfo : IEquatable<CloudServiceInfo>, global::System.Collections.IStructuralEquatable, IComparable<CloudServiceInfo>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Environment name. It is the last part of CommonPath for cloud URLs.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string environment;
        /// <summary>
        /// Tenant text, or "" for none. CommonPath reads its Length, so it is expected to be
        /// non-null.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string tenant;
        /// <summary>
        /// Holds the value exposed as AccountId. TryParse stores "" here.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string accountId2;

        /// <summary>
        /// Stores the fields as given. The accountId parameter goes to accountId2.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CloudServiceInfo))]
        public CloudServiceInfo(string environment, string tenant, string accountId)
        {
            this.environment = environment;
            this.tenant = tenant;
            this.accountId2 = accountId;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Environment { [global::System.Diagnostics.DebuggerNonUserCode] get => environment; }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Tenant { [global::System.Diagnostics.DebuggerNonUserCode] get => tenant; }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string AccountId { [global::System.Diagnostics.DebuggerNonUserCode] get => accountId2; }

        /// <summary>
        /// Compares environment, then tenant, then account id, all ordinally, and stops at the
        /// first difference. A null argument gives 1.
        /// </summary>
        public int CompareTo(CloudServiceInfo obj) =>
            obj == null ? 1 :
            string.CompareOrdinal(this.environment, obj.environment) is var x && x != 0 ? x :
            string.CompareOrdinal(this.tenant, obj.tenant) is var x1 && x1 != 0 ? x1 :
            string.CompareOrdinal(this.accountId2, obj.accountId2);
        /// <summary>
        /// The argument must be a CloudServiceInfo or null, because the cast throws for any other
        /// type.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((CloudServiceInfo)obj);
        /// <summary>
        /// Same ordinal order as the typed overload. The comparer argument is not used because
        /// every field is a string.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp) => 
            obj == null ? 1 :
            string.CompareOrdinal(this.environment, ((CloudServiceInfo)obj).environment) is var x && x != 0 ? x :
            string.CompareOrdinal(this.tenant, ((CloudServiceInfo)obj).tenant) is var x1 && x1 != 0 ? x1 :
            string.CompareOrdinal(this.accountId2, ((CloudServiceInfo)obj).accountId2);
        /// <summary>
        /// Folds account id, tenant and environment, in that order, with the same offset, shift and
        /// add step as the other records. Null strings count as 0.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
            int a = 0;
            a = -1640531527 + ((this.accountId2?.GetHashCode() ?? 0) + ((a << 6) + (a >> 2)));
            a = -1640531527 + ((this.tenant?.GetHashCode() ?? 0) + ((a << 6) + (a >> 2)));
            a = -1640531527 + ((this.environment?.GetHashCode() ?? 0) + ((a << 6) + (a >> 2)));
            return a;
        }
        /// <summary>
        /// Uses the F# generic equality comparer, though the string fields ignore it.
        /// </summary>
        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        /// <summary>
        /// All three strings must be ordinally equal. A null argument gives false.
        /// </summary>
        public bool Equals(CloudServiceInfo obj, global::System.Collections.IEqualityComparer comp) =>
            obj is CloudServiceInfo _o &&
            string.Equals(this.environment, _o.environment) &&
            string.Equals(this.tenant, _o.tenant) &&
            string.Equals(this.accountId2, _o.accountId2);
        /// <summary>
        /// Calls the plain Equals, so the comparer argument has no effect.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) => obj is CloudServiceInfo _o && Equals(_o);

        /// <summary>
        /// Builds the text "cloud:" + tenant + ":" + environment and passes it through Uri. The
        /// account id is not part of it.
        /// </summary>
        public override string ToString() => new Uri($"cloud:{this.tenant}:{this.environment}").ToString();
        /// <summary>
        /// All three fields empty. With an empty tenant, CommonPath takes its environment-only
        /// branch.
        /// </summary>
        public static CloudServiceInfo Default => new("", "", "");
        /// <summary>
        /// Same ordinal three-field test as the comparer overload.
        /// </summary>
        public bool Equals(CloudServiceInfo obj) =>
            obj is CloudServiceInfo _o &&
            string.Equals(this.environment, _o.environment) &&
            string.Equals(this.tenant, _o.tenant) &&
            string.Equals(this.accountId2, _o.accountId2);
        /// <summary>
        /// The type test turns null and foreign objects into false.
        /// </summary>
        public sealed override bool Equals(object obj) => obj is CloudServiceInfo _o && Equals(_o);
    }
}
