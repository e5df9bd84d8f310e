/*
 * Represents the result of a license check as one of three cases, Ok, Suspicious or Blacklisted,
 * each carrying an optional string. Callers build values through NewOk, NewSuspicious and
 * NewBlacklisted, then read them through the Is flags, Tag and Text. The comparison, equality and
 * hash members first map the runtime case to a tag of 0, 1 or 2. Only when two values share a case
 * do they go on to the stored optional strings. Each case has a debug-view class that shows its
 * stored string in the debugger.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.License;

/// <summary>
/// The base type exposes equality, ordering and hashing for use by ordinary .NET code and by
/// structural comparers. Its constructor is internal, so code outside this assembly cannot add new
/// cases.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[RequireQualifiedAccess]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class LicenseCheckStatus : IEquatable<LicenseCheckStatus>, IStructuralEquatable, IComparable<LicenseCheckStatus>, IComparable, IStructuralComparable
{
    /// <summary>
    /// This case has tag 0, so it sorts before Suspicious and Blacklisted. Its string is a value
    /// option and may be ValueNone.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(OkDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Ok : LicenseCheckStatus
    {
        /// <summary>
        /// This field holds the case's optional string. It is hidden from the debugger so that the
        /// debug view's Item is shown instead of the raw field.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpValueOption<string> item;

        /// <summary>
        /// This constructor is internal, so code outside the assembly creates this case through
        /// NewOk.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LicenseCheckStatus))]
        [DebuggerNonUserCode]
        internal Ok(FSharpValueOption<string> item)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public FSharpValueOption<string> Item
        {
            [DebuggerNonUserCode] get
            {
                return item;
            }
        }
    }

    /// <summary>
    /// The debugger shows this proxy in place of an Ok value, through the DebuggerTypeProxy
    /// attribute on Ok. It reads the case's internal field straight from the wrapped object.
    /// </summary>
    [SpecialName]
    internal class OkDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal Ok _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LicenseCheckStatus))]
        [DebuggerNonUserCode]
        public OkDebugView(Ok obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public FSharpValueOption<string> Item
        {
            [DebuggerNonUserCode] get
            {
                return _obj.item;
            }
        }
    }

    /// <summary>
    /// This case has tag 1, which places it between Ok and Blacklisted in every ordering.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(SuspiciousDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Suspicious : LicenseCheckStatus
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpValueOption<string> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LicenseCheckStatus))]
        [DebuggerNonUserCode]
        internal Suspicious(FSharpValueOption<string> item)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public FSharpValueOption<string> Item
        {
            [DebuggerNonUserCode] get
            {
                return item;
            }
        }
    }

    [SpecialName]
    internal class SuspiciousDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal Suspicious _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LicenseCheckStatus))]
        [DebuggerNonUserCode]
        public SuspiciousDebugView(Suspicious obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public FSharpValueOption<string> Item
        {
            [DebuggerNonUserCode] get
            {
                return _obj.item;
            }
        }
    }

    /// <summary>
    /// This case has tag 2, the highest, so it sorts after both other cases.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(BlacklistedDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Blacklisted : LicenseCheckStatus
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpValueOption<string> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LicenseCheckStatus))]
        [DebuggerNonUserCode]
        internal Blacklisted(FSharpValueOption<string> item)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public FSharpValueOption<string> Item
        {
            [DebuggerNonUserCode] get
            {
                return item;
            }
        }
    }

    [SpecialName]
    internal class BlacklistedDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal Blacklisted _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LicenseCheckStatus))]
        [DebuggerNonUserCode]
        public BlacklistedDebugView(Blacklisted obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public FSharpValueOption<string> Item
        {
            [DebuggerNonUserCode] get
            {
                return _obj.item;
            }
        }
    }

    /// <summary>
    /// The base constructor is internal and does nothing. Each case object holds nothing beyond its
    /// own item field.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LicenseCheckStatus))]
    [DebuggerNonUserCode]
    internal LicenseCheckStatus()
    {
    }

    /// <summary>
    /// Each call returns a new Ok object, and the result is typed as the base class. Two calls with
    /// equal strings give distinct objects that still compare equal through Equals.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerNonUserCode]
    public static LicenseCheckStatus NewOk(FSharpValueOption<string> item)
    {
        return new Ok(item);
    }

    /// <summary>
    /// This is a runtime type test on the instance. Exactly one of IsOk, IsSuspicious and
    /// IsBlacklisted is true for any value.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsOk
    {
        [DebuggerNonUserCode] get
        {
            if (this is Ok)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// This factory wraps the optional string in a new Suspicious case.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    public static LicenseCheckStatus NewSuspicious(FSharpValueOption<string> item)
    {
        return new Suspicious(item);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsSuspicious
    {
        [DebuggerNonUserCode] get
        {
            if (this is Suspicious)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// This factory wraps the optional string in a new Blacklisted case.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    [DebuggerNonUserCode]
    public static LicenseCheckStatus NewBlacklisted(FSharpValueOption<string> item)
    {
        return new Blacklisted(item);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsBlacklisted
    {
        [DebuggerNonUserCode] get
        {
            if (this is Blacklisted)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// The tag is found by type tests, and anything that is neither Blacklisted nor Suspicious
    /// counts as 0. The ordering and hashing members rely on the same mapping: Ok is 0, Suspicious
    /// is 1 and Blacklisted is 2.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag
    {
        [DebuggerNonUserCode] get
        {
            int result = ((!(this is Blacklisted)) ? ((!(this is Suspicious)) ? 0 : 1) : 2);
            return result;
        }
    }

    /// <summary>
    /// The debugger display attributes call this method. It formats the value with F#'s %A
    /// structured printing, which shows the case name and its payload.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LicenseCheckStatus, string>>(new PrintfFormat<FSharpFunc<LicenseCheckStatus, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// This produces the same structured %A text as the debugger display, for example the case name
    /// followed by its optional string.
    /// </summary>
    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LicenseCheckStatus, string>>(new PrintfFormat<FSharpFunc<LicenseCheckStatus, string>, Unit, string, string, LicenseCheckStatus>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Values are ordered by case first, then by string within the same case. For example,
    /// Suspicious compared with Ok gives 1 - 0 = 1, so Suspicious sorts after Ok. A null argument
    /// sorts before any instance.
    /// </summary>
    public int CompareTo(LicenseCheckStatus obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int num = ((!(this is Blacklisted)) ? ((!(this is Suspicious)) ? 0 : 1) : 2);
                int num2 = ((!(obj is Blacklisted)) ? ((!(obj is Suspicious)) ? 0 : 1) : 2);
                // The tag difference stays within -2 to 2. A nonzero difference decides the order
                // without looking at the strings.
                int num3 = num - num2;
                if (num3 == 0)
                {
                    // The tags are equal here, so casting obj to this value's own case cannot
                    // fail. The optional strings are then compared with F#'s generic comparer.
                    switch (this.Tag)
                    {
                        case 0:
                            return ((Ok)this).item.CompareTo((object)((Ok)obj).item, LanguagePrimitives.GenericComparer);
                        case 1:
                            return ((Suspicious)this).item.CompareTo((object)((Suspicious)obj).item, LanguagePrimitives.GenericComparer);
                        default:
                            return ((Blacklisted)this).item.CompareTo((object)((Blacklisted)obj).item, LanguagePrimitives.GenericComparer);
                    }
                }
                return num3;
            }
            // A non-null instance is greater than null.
            return 1;
        }
        if (obj != null)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// The argument is cast directly, so passing an object of another type throws
    /// InvalidCastException. A null argument becomes a null status and returns 1.
    /// </summary>
    public int CompareTo(object obj)
    {
        return CompareTo((LicenseCheckStatus)obj);
    }

    /// <summary>
    /// This overload follows the same case-then-string order as CompareTo(LicenseCheckStatus). The
    /// difference is that the caller-supplied comparer orders the strings, for example a structural
    /// comparer passed in by F# collections.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        LicenseCheckStatus licenseCheckStatus = (LicenseCheckStatus)obj;
        if (this != null)
        {
            if (licenseCheckStatus != null)
            {
                int num = ((!(this is Blacklisted)) ? ((!(this is Suspicious)) ? 0 : 1) : 2);
                int num2 = ((!(licenseCheckStatus is Blacklisted)) ? ((!(licenseCheckStatus is Suspicious)) ? 0 : 1) : 2);
                int num3 = num - num2;
                if (num3 == 0)
                {
                    switch (this.Tag)
                    {
                        case 0:
                            return ((Ok)this).item.CompareTo((object)((Ok)licenseCheckStatus).item, comp);
                        case 1:
                            return ((Suspicious)this).item.CompareTo((object)((Suspicious)licenseCheckStatus).item, comp);
                        default:
                            return ((Blacklisted)this).item.CompareTo((object)((Blacklisted)licenseCheckStatus).item, comp);
                    }
                }
                return num3;
            }
            return 1;
        }
        if (licenseCheckStatus != null)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// The hash mixes the string's hash, taken through comp, with the tag shifted left by 6 and
    /// right by 2, and adds a fixed constant. For Blacklisted, the tag is 2, so 2&lt;&lt;6 = 128
    /// and 2&gt;&gt;2 = 0, and the result is the constant plus the string hash plus 128.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            int num = 0;
            if (!(this is Blacklisted))
            {
                if (!(this is Suspicious))
                {
                    Ok ok = (Ok)this;
                    num = 0;
                    // For Ok the tag is 0, so both shift terms vanish and only the constant and
                    // the string hash remain.
                    return -1640531527 + (ok.item.GetHashCode(comp) + (num << 6) + (num >> 2));
                }
                Suspicious suspicious = (Suspicious)this;
                num = 1;
                return -1640531527 + (suspicious.item.GetHashCode(comp) + (num << 6) + (num >> 2));
            }
            Blacklisted blacklisted = (Blacklisted)this;
            num = 2;
            return -1640531527 + (blacklisted.item.GetHashCode(comp) + (num << 6) + (num >> 2));
        }
        return 0;
    }

    /// <summary>
    /// This uses F#'s generic equality comparer, so the hash matches Equals(object). Values equal
    /// under Equals produce the same hash.
    /// </summary>
    public sealed override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Two values are equal only when they share a case and their optional strings are equal under
    /// comp. Values of different cases are never equal, even when both hold ValueNone.
    /// </summary>
    public bool Equals(LicenseCheckStatus obj, IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int num = ((!(this is Blacklisted)) ? ((!(this is Suspicious)) ? 0 : 1) : 2);
                int num2 = ((!(obj is Blacklisted)) ? ((!(obj is Suspicious)) ? 0 : 1) : 2);
                int num3 = num - num2;
                if (num3 == 0)
                {
                    switch (this.Tag)
                    {
                        case 0:
                            return ((Ok)this).item.Equals((object)((Ok)obj).item, comp);
                        case 1:
                            return ((Suspicious)this).item.Equals((object)((Suspicious)obj).item, comp);
                        default:
                            return ((Blacklisted)this).item.Equals((object)((Blacklisted)obj).item, comp);
                    }
                }
                return false;
            }
            return false;
        }
        // This path matches a null receiver, which counts as equal only to a null argument.
        return obj == null;
    }

    /// <summary>
    /// An argument that is not a LicenseCheckStatus, including null, returns false instead of
    /// throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        if (obj is LicenseCheckStatus obj2)
        {
            return Equals(obj2, comp);
        }
        return false;
    }

    /// <summary>
    /// This reads the optional string from whichever case the value is. It returns the string when
    /// the option is ValueSome, and null when it is ValueNone, so callers cannot tell ValueNone
    /// from absent text.
    /// </summary>
    public string Text
    {
        get
        {
            FSharpValueOption<string> fSharpValueOption = ((!(this is Suspicious)) ? ((!(this is Blacklisted)) ? ((Ok)this).item : ((Blacklisted)this).item) : ((Suspicious)this).item);
            // For FSharpValueOption, tag 1 is ValueSome and tag 0 is ValueNone.
            if (fSharpValueOption.Tag == 1)
            {
                string item = fSharpValueOption.Item;
                return item;
            }
            return null;
        }
    }

    /// <summary>
    /// This follows the same case-then-string rule as the comparer-based overload. It uses F#'s
    /// equivalence-relation equality for the strings instead of a caller-supplied comparer.
    /// </summary>
    public bool Equals(LicenseCheckStatus obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int num = ((!(this is Blacklisted)) ? ((!(this is Suspicious)) ? 0 : 1) : 2);
                int num2 = ((!(obj is Blacklisted)) ? ((!(obj is Suspicious)) ? 0 : 1) : 2);
                int num3 = num - num2;
                if (num3 == 0)
                {
                    switch (this.Tag)
                    {
                        case 0:
                            // The tags matched, so the cast of obj to Ok cannot fail. Only the
                            // optional strings decide the result.
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((Ok)this).item, ((Ok)obj).item);
                        case 1:
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((Suspicious)this).item, ((Suspicious)obj).item);
                        default:
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((Blacklisted)this).item, ((Blacklisted)obj).item);
                    }
                }
                return false;
            }
            return false;
        }
        return obj == null;
    }

    /// <summary>
    /// This delegates to the typed Equals when obj is a LicenseCheckStatus, and otherwise returns
    /// false. It is sealed together with GetHashCode so that the two stay consistent.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        if (obj is LicenseCheckStatus obj2)
        {
            return Equals(obj2);
        }
        return false;
    }
}
