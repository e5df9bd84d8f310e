/*
 * Defines the license module's value types and its update check: a four-level severity, a
 * three-part major.minor.fix version with ordering and parsing, a client that turns an XML
 * product-status document into an up-to-date, out-of-date or error result, and an attribute
 * holding a flow direction that can be set once. ProductVersionClient.Check reads the document
 * into a ProductStatus. It then parses the running version from PrismEnv.ProductVersion and the
 * published version with Version.OfString, and compares the two with IsHigherOrSameAs.
 * tryCreateHttpClient builds an HttpClient whose user-agent headers carry OS details gathered
 * under a ten-second timeout. Both client methods catch exceptions in their work and return them
 * as result values.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Collections;
using System.Collections.Concurrent;
using LogicNP.CryptoLicensing;
using System.Security.Cryptography;
using System.Diagnostics;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Serilog;
using Vallavan.Basis;
using Vallavan.License.Internal;

namespace Vallavan.License
{
    /// <summary>
    /// Severity of a product status with four cases, each a single shared instance told apart only
    /// by its integer tag. Equality, hashing and ordering all use that tag, so Information &lt;
    /// Warning &lt; Error &lt; CriticalError.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class StatusSeverity : IEquatable<StatusSeverity>, IStructuralEquatable, IComparable<StatusSeverity>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Case tag: 0 Information, 1 Warning, 2 Error, 3 CriticalError. Every comparison and the
        /// hash code read only this value.
        /// </summary>
        internal readonly int _tag;
        /// <summary>
        /// One instance per case; the static case properties return these, so all users of a case
        /// share the same object.
        /// </summary>
        internal static readonly StatusSeverity _unique_Information = new StatusSeverity(0);
        internal static readonly StatusSeverity _unique_Warning = new StatusSeverity(1);
        internal static readonly StatusSeverity _unique_Error = new StatusSeverity(2);
        internal static readonly StatusSeverity _unique_CriticalError = new StatusSeverity(3);
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes, typeof(StatusSeverity))]
        [DebuggerNonUserCode]
        internal StatusSeverity(
          int _tag) => this._tag = _tag;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static StatusSeverity Information
        {
            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 0)] get => _unique_Information;
        }

        [DebuggerNonUserCode]
        public bool IsInformation
        {
            [DebuggerNonUserCode] get => _tag == 0;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static StatusSeverity Warning
        {
            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 1)] get => _unique_Warning;
        }

        [DebuggerNonUserCode]
        public bool IsWarning
        {
            [DebuggerNonUserCode] get => _tag == 1;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static StatusSeverity Error
        {
            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 2)] get => _unique_Error;
        }

        [DebuggerNonUserCode]
        public bool IsError
        {
            [DebuggerNonUserCode] get => _tag == 2;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static StatusSeverity CriticalError
        {
            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 3)] get => _unique_CriticalError;
        }

        [DebuggerNonUserCode]
        public bool IsCriticalError
        {
            [DebuggerNonUserCode] get => _tag == 3;
        }

        /// <summary>
        /// Shorthand for IsCriticalError, so callers can test for the highest severity with a
        /// single check.
        /// </summary>
        public bool IsCritical => IsCriticalError;

        [DebuggerNonUserCode]
        public int Tag
        {
            [DebuggerNonUserCode] get => _tag;
        }

        /// <summary>
        /// Text shown in the debugger, produced with the "%+0.8A" structured print format.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay() => (object)ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<StatusSeverity, string>>(new PrintfFormat<FSharpFunc<StatusSeverity, string>, Unit, string, string, string>("%+0.8A")).Invoke((StatusSeverity)this);

        /// <summary>
        /// Formats the case with the "%+A" structured print format, which prints the case name.
        /// </summary>
        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<StatusSeverity, string>>(new PrintfFormat<FSharpFunc<StatusSeverity, string>, Unit, string, string, StatusSeverity>("%+A")).Invoke((StatusSeverity)this);

        /// <summary>
        /// Orders severities by tag. A null argument sorts below any instance.
        /// </summary>
        [DebuggerNonUserCode]
        public int CompareTo(StatusSeverity obj)
        {
            if ((StatusSeverity)this == null)
                return !((StatusSeverity)obj == null) ? -1 : 0;
            if ((StatusSeverity)obj == null)
                return 1;
            int tag1 = this._tag;
            int tag2 = ((StatusSeverity)obj)._tag;
            // Returns the raw tag difference, not just -1/0/1: CriticalError compared with Warning
            // gives 3 - 1 = 2. Callers should test only the sign.
            return tag1 == tag2 ? 0 : tag1 - tag2;
        }

        /// <summary>
        /// Casts the argument, so passing an object of another type throws InvalidCastException
        /// instead of returning a result.
        /// </summary>
        [DebuggerNonUserCode]
        public int CompareTo(object obj) => this.CompareTo((StatusSeverity)obj);

        /// <summary>
        /// Same ordering as the typed CompareTo; the comparer argument is ignored because a tag
        /// needs no custom comparison.
        /// </summary>
        [DebuggerNonUserCode]
        public int CompareTo(object obj, IComparer comp)
        {
            StatusSeverity statusSeverity = (StatusSeverity)obj;
            if ((StatusSeverity)this == null)
                return !((StatusSeverity)obj == null) ? -1 : 0;
            if ((StatusSeverity)obj == null)
                return 1;
            int tag1 = this._tag;
            int tag2 = statusSeverity._tag;
            return tag1 == tag2 ? 0 : tag1 - tag2;
        }

        /// <summary>
        /// The hash is the tag itself (0 to 3), which is consistent with tag-based equality.
        /// </summary>
        [DebuggerNonUserCode]
        public int GetHashCode(IEqualityComparer comp) => (StatusSeverity)this != null ? this._tag : 0;

        [DebuggerNonUserCode]
        public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// The comparer is ignored; two severities are equal exactly when their tags match.
        /// </summary>
        [DebuggerNonUserCode]
        public bool Equals(StatusSeverity obj, IEqualityComparer comp)
        {
            if ((StatusSeverity)this == null)
                return (StatusSeverity)obj == null;
            if ((StatusSeverity)obj == null)
                return false;
            int tag1 = this._tag;
            int tag2 = ((StatusSeverity)obj)._tag;
            return tag1 == tag2;
        }

        [DebuggerNonUserCode]
        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Any non-StatusSeverity argument, including null, yields false rather than an
            // exception.
            StatusSeverity that = obj as StatusSeverity;
            return (object)that != null && this.Equals(that, comp);
        }

        [DebuggerNonUserCode]
        public bool Equals(StatusSeverity obj)
        {
            if ((StatusSeverity)this == null)
                return (StatusSeverity)obj == null;
            if ((StatusSeverity)obj == null)
                return false;
            int tag1 = this._tag;
            int tag2 = ((StatusSeverity)obj)._tag;
            return tag1 == tag2;
        }

        [DebuggerNonUserCode]
        public sealed override bool Equals(object obj)
        {
            StatusSeverity that = obj as StatusSeverity;
            return (object)that != null && this.Equals(that);
        }
    }

    /// <summary>
    /// Immutable three-part version. Equality and hashing use all three parts, and ordering is
    /// lexicographic: major first, then minor, then fix.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Version : IEquatable<Version>, IStructuralEquatable, IComparable<Version>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Backing fields, set once in the constructor and exposed read-only through major, minor
        /// and fix.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int majorValue;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int minorValue;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int fixValue;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public int major
        {
            [DebuggerNonUserCode] get => this.majorValue;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int minor
        {
            [DebuggerNonUserCode] get => this.minorValue;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public int fix
        {
            [DebuggerNonUserCode] get => this.fixValue;
        }

        /// <summary>
        /// Stores the parts as given; no range check is applied, so negative parts are accepted.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Version))]
        public Version(int major, int minor, int fix)
        {
            this.majorValue = major;
            this.minorValue = minor;
            this.fixValue = fix;
        }

        /// <summary>
        /// Prints the record with the "%+A" structured format, field names included.
        /// </summary>
        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Version, string>>(new PrintfFormat<FSharpFunc<Version, string>, Unit, string, string, Version>("%+A")).Invoke(this);

        /// <summary>
        /// Compares major, then minor, then fix, returning the first non-zero result. For example,
        /// 2.1.9 vs 2.2.0 stops at minor and returns -1. A null argument sorts below any instance.
        /// </summary>
        [DebuggerNonUserCode]
        public int CompareTo(Version obj)
        {
            if (this == null)
                return !(obj == null) ? -1 : 0;
            if (obj == null)
                return 1;
            // This comparer is fetched but never read; the integer comparisons below decide the
            // result.
            IComparer genericComparer1 = LanguagePrimitives.GenericComparer;
            int major1 = this.majorValue;
            int major2 = obj.majorValue;
            int num1 = major1 < major2 ? -1 : (major1 > major2 ? 1 : 0);
            if (num1 < 0)
                return num1;
            if (num1 > 0)
                return num1;
            IComparer genericComparer2 = LanguagePrimitives.GenericComparer;
            int minor1 = this.minorValue;
            int minor2 = obj.minorValue;
            int num2 = minor1 < minor2 ? -1 : (minor1 > minor2 ? 1 : 0);
            if (num2 < 0)
                return num2;
            if (num2 > 0)
                return num2;
            IComparer genericComparer3 = LanguagePrimitives.GenericComparer;
            int fix1 = this.fixValue;
            int fix2 = obj.fixValue;
            return fix1 < fix2 ? -1 : (fix1 > fix2 ? 1 : 0);
        }

        /// <summary>
        /// Casts the argument, so a non-Version object throws InvalidCastException.
        /// </summary>
        [DebuggerNonUserCode]
        public int CompareTo(object obj) => this.CompareTo((Version)obj);

        /// <summary>
        /// Same lexicographic ordering as the typed CompareTo; the comparer argument is not used.
        /// </summary>
        [DebuggerNonUserCode]
        public int CompareTo(object obj, IComparer comp)
        {
            Version version = (Version)obj;
            if (this == null)
                return !(obj == null) ? -1 : 0;
            if (obj == null)
                return 1;
            int major1 = this.majorValue;
            int major2 = version.majorValue;
            int num1 = major1 < major2 ? -1 : (major1 > major2 ? 1 : 0);
            if (num1 < 0)
                return num1;
            if (num1 > 0)
                return num1;
            int minor1 = this.minorValue;
            int minor2 = version.minorValue;
            int num2 = minor1 < minor2 ? -1 : (minor1 > minor2 ? 1 : 0);
            if (num2 < 0)
                return num2;
            if (num2 > 0)
                return num2;
            int fix1 = this.fixValue;
            int fix2 = version.fixValue;
            return fix1 < fix2 ? -1 : (fix1 > fix2 ? 1 : 0);
        }

        /// <summary>
        /// Mixes fix, then minor, then major into one running value with shifts and an added
        /// constant, so versions that differ only in the order of their parts hash differently.
        /// Integer overflow wraps silently.
        /// </summary>
        [DebuggerNonUserCode]
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this == null)
                return 0;
            int num = 0;
            num = -1640531527 + (this.fixValue + ((num << 6) + (num >> 2)));
            num = -1640531527 + (this.minorValue + ((num << 6) + (num >> 2)));
            num = -1640531527 + (this.majorValue + ((num << 6) + (num >> 2)));
            return num;
        }

        [DebuggerNonUserCode]
        public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Equal only when all three parts match; the comparer argument is not used.
        /// </summary>
        [DebuggerNonUserCode]
        public bool Equals(Version obj, IEqualityComparer comp)
        {
            if (this == null)
                return obj == null;
            return obj != null && this.majorValue == obj.majorValue && (this.minorValue == obj.minorValue && this.fixValue == obj.fixValue);
        }

        [DebuggerNonUserCode]
        public bool Equals(object obj, IEqualityComparer comp)
        {
            Version that = obj as Version;
            return (object)that != null && this.Equals(that, comp);
        }

        public static FSharpOption<Version> OfString(string vs)
        {
            FSharpList<string> list = SeqModule.ToList<string>((IEnumerable<string>)vs.Split('.', StringSplitOptions.None));
            if (list.Length != 3)
                return null;
            // Returns None unless ProductStatusOps.StringPredicate holds for at least one of the
            // three parts.
            if (!SeqModule.Exists<string>((FSharpFunc<string, bool>)ProductStatusOps.StringPredicate.Instance, (IEnumerable<string>)list))
                return null;
            // int.Parse throws FormatException or OverflowException for a part that is not a valid
            // Int32. Inside Check, such an exception turns into a CheckError result.
            return FSharpOption<Version>.Some(new Version(int.Parse(list[0]), int.Parse(list[1]), int.Parse(list[2])));
        }

        /// <summary>
        /// True when this version is equal to or newer than the argument under major/minor/fix
        /// ordering. For example, 3.0.0 vs 2.9.9 is true, 2.4.0 vs 2.3.7 is true, 2.3.1 vs 2.3.1 is
        /// true, and 2.3.0 vs 2.3.1 is false.
        /// </summary>
        public bool IsHigherOrSameAs(Version that)
        {
            // A major greater than the argument's falls through to the final return true. Only
            // equal or smaller majors need the checks below.
            if (majorValue <= that.majorValue)
            {
                int c = that.minorValue;
                int f = that.majorValue;
                int s = minorValue;
                int @as = majorValue;
                bool temp0;
                // With equal majors, a larger minor is enough to be newer. A smaller major makes
                // this false and, further down, the whole result false.
                if (@as == f)
                    temp0 = s > c;
                else
                    temp0 = false;
                if (!(temp0))
                {
                    c = that.minorValue;
                    f = that.majorValue;
                    s = minorValue;
                    @as = majorValue;
                    bool temp1;
                    if (@as == f)
                        temp1 = s == c;
                    else
                        temp1 = false;
                    // Equal major and minor leave the fix part to decide, and an equal fix counts
                    // as the same version.
                    if (temp1)
                    {
                        return fixValue >= that.fixValue;
                    }
                    else return false;
                }
                return true;
            }
            // Reached only when this major is strictly greater than the argument's.
            return true;
        }

        [DebuggerNonUserCode]
        public bool Equals(Version obj)
        {
            if (this == null)
                return obj == null;
            return obj != null && this.majorValue == obj.majorValue && (this.minorValue == obj.minorValue && this.fixValue == obj.fixValue);
        }

        [DebuggerNonUserCode]
        public sealed override bool Equals(object obj)
        {
            Version that = obj as Version;
            return (object)that != null && this.Equals(that);
        }
    }

    /// <summary>
    /// Checks whether the running product is current against a published status document, and
    /// builds the HTTP client used to contact the status service.
    /// </summary>
    [Serializable]
    [SealedAttribute]
    [CompilationMappingAttribute(SourceConstructFlags.ObjectType)]
    public sealed class ProductVersionClient
    {
        /// <summary>
        /// Used for debug progress in Check and for error reports in tryCreateHttpClient.
        /// </summary>
        internal Serilog.ILogger logger;

        public ProductVersionClient(Serilog.ILogger logger) => this.logger = logger;

        /// <summary>
        /// Maps a status XML document to NewUpToDate or NewOutOfDate, both carrying the parsed
        /// ProductStatus. Any exception is returned as NewCheckError instead of being thrown.
        /// </summary>
        public ProductVersionStatus Check(XDocument doc, Uri service)
        {
            ProductVersionStatus result;
            try
            {
                logger.Debug("Started parsing product version XML document");
                // Reads six child elements of the root: Version, ReleaseDate, Status,
                // StatusSeverity, DownloadLink and ReleaseNotesLink. If an element is missing,
                // reading its Value throws NullReferenceException; if ReleaseDate is not a valid
                // date, DateTime.Parse throws. Either one leads to CheckError. The service Uri is
                // passed along only to the severity parser.
                ProductStatus productStatus = new ProductStatus(doc.Root.Element(XName.Get("Version")).Value, DateTime.Parse(doc.Root.Element(XName.Get("ReleaseDate")).Value), doc.Root.Element(XName.Get("Status")).Value, ProductStatusOps.ParseStatusSeverity(service, doc.Root.Element(XName.Get("StatusSeverity")).Value), doc.Root.Element(XName.Get("DownloadLink")).Value, doc.Root.Element(XName.Get("ReleaseNotesLink")).Value);
                bool flag;
                // Running version on the left, published version on the right. Both must parse for
                // the numeric comparison to be used.
                FSharpOption<License.Version> current = License.Version.OfString(PrismEnv.ProductVersion);
                FSharpOption<License.Version> latest = License.Version.OfString(productStatus.version);
                if (current != null)
                {
                    FSharpOption<License.Version> version = current;
                    if (latest != null)
                    {
                        FSharpOption<License.Version> v2 = latest;
                        License.Version v2_ = v2.Value;
                        License.Version versionOfService = version.Value;
                        // Here versionOfService holds the running version and v2_ the published
                        // one. With running 2.3.1 and published 2.3.0 the result is up to date;
                        // with running 2.2.9 and published 2.3.0 it is out of date.
                        flag = versionOfService.IsHigherOrSameAs(v2_);
                    }
                    else
                        flag = string.Equals(PrismEnv.ProductVersion, productStatus.version);
                }
                else
                    flag = string.Equals(PrismEnv.ProductVersion, productStatus.version);
                // When either version fails to parse, this flag comes from an exact,
                // case-sensitive string comparison, so "2.3.0" and "2.3" count as different.
                bool isSameVersion = flag;
                logger.Debug("Completed parsing product version XML document");
                result = isSameVersion ? ProductVersionStatus.NewUpToDate(productStatus) : ProductVersionStatus.NewOutOfDate(productStatus);
            }
            catch (Exception ex)
            {
                // Exceptions that do not derive from Exception reach .NET wrapped in
                // RuntimeWrappedException; the wrapped object is taken out and cast back to
                // Exception for the result.
                object e = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : (object)ex;
                Exception e_ = (Exception)e;
                result = ProductVersionStatus.NewCheckError(e_);
            }
            return result;
        }

        /// <summary>
        /// Returns Ok with a new HttpClient, which the caller then owns and must dispose, or Error
        /// with the exception if setting its headers fails. OS info that cannot be read does not
        /// cause an Error; it only leaves that header text empty.
        /// </summary>
        public FSharpResult<HttpClient, Exception> tryCreateHttpClient() {
            // Limits Shell.GetOSInfo to ten seconds through the token, so a slow OS query cannot
            // hold up creating the client.
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
            cancellationTokenSource.CancelAfter(TimeSpan.FromSeconds(10.0));
            string s;
            try
            {
                ImmutableArray<string> oSInfo = Shell.GetOSInfo(cancellationTokenSource.Token, logger);
                string[] temp = Microsoft.FSharp.Collections.ArrayModule.OfSeq<string>((IEnumerable<string>)oSInfo);
                string temp2 = string.Join("; ", temp);
                // Joins the OS info lines with "; " and then turns any embedded newlines into "; "
                // as well, giving a single-line value fit for an HTTP header.
                s = temp2.Replace(Environment.NewLine, "; ");
            }
            catch (Exception ex)
            {
                object e = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : (object)ex;
                Exception e_ = (Exception)e;
                ((ILogger)logger).Error(e_, "Could not get OS info");
                // Failing to get OS info is logged and replaced with an empty string, so client
                // creation still goes ahead.
                s = "";
            }
            string osRawInfo = s;
            try
            {
                HttpClient client = new HttpClient();
                // Header values are checked when added, so an invalid character in the OS text can
                // make this throw, and the method then returns Error.
                ProductStatusOps.AddUserAgentHeaders(osRawInfo, client);
                return FSharpResult<HttpClient, Exception>.NewOk(client);
            }
            catch (Exception ex)
            {
                object e = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : (object)ex;
                Exception e_ = (Exception)e;
                ((ILogger)logger).Error(e_, "Could not create HTTP client");
                return FSharpResult<HttpClient, Exception>.NewError(e_);
            }
        }
    }

    /// <summary>
    /// Attribute that records a FlowDirection. The direction can be assigned only once.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    [Serializable]
    public class DirectionalFlowFeatureAttribute : Attribute
    {
        /// <summary>
        /// ValueNone until the first assignment to Direction; ValueSome afterwards.
        /// </summary>
        internal FSharpValueOption<FlowDirection> direction;

        public FlowDirection Direction
        {
            // Reading this before any assignment reads Value from ValueNone, which throws.
            get => direction.Value;
            set
            {
                // Tag 1 is ValueSome, so a second assignment throws, even if it repeats the same
                // value.
                if (direction.Tag == 1)
                    throw new Exception("Direction already set");
                else
                    direction = FSharpValueOption<FlowDirection>.NewValueSome(value);
            }
        }
    }

}
