/*
 * Represents who a license was issued to as a closed set of four cases: three message-free cases
 * held as shared single instances, and an Unknown case that carries a message. Each instance
 * stores an integer tag (0 MVP, 1 CompanyWide, 2 NamedUser, 3 Unknown). Every equality, ordering
 * and hashing method branches on that tag first and looks at the message only when both sides are
 * Unknown. OfLicense builds a value from a CryptoLicense by reading two of its user data fields.
 * ToString and the debugger display both produce their text through FSharp.Core's printf
 * formatting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using LogicNP.CryptoLicensing;
using Vallavan.License.Internal;

namespace Vallavan.License;

/// <summary>
/// The type of user receiving a license
/// </summary>
[System.Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), RequireQualifiedAccess, CompilationMapping(SourceConstructFlags.SumType), DebuggerDisplay("{__DebugDisplay(),nq}")]
public class LicenseUserType : IEquatable<LicenseUserType>, IStructuralEquatable, IComparable<LicenseUserType>, System.IComparable, IStructuralComparable {
    /// <summary>
    /// Case number that all comparisons, hashes and Is* checks read; it is set once by the
    /// constructor and only 3 means the instance is an Unknown.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;
    /// <summary>
    /// Single shared instance, so the MVP property returns the same object on every call.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly LicenseUserType _unique_MVP = new LicenseUserType(0);

    /// <summary>A license to an MVP</summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
    public static LicenseUserType MVP { [CompilationMapping(SourceConstructFlags.UnionCase, 0), DebuggerNonUserCode] get { return _unique_MVP; } }

    /// <summary>True if this is a 'MVP' value</summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
    public bool IsMVP { [DebuggerNonUserCode] get { return this.Tag == 0; } }
    /// <summary>
    /// Shared instance behind CompanyWide, tag 1.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly LicenseUserType _unique_CompanyWide = new LicenseUserType(1);

    /// <summary>A license to an entire company</summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
    public static LicenseUserType CompanyWide { [CompilationMapping(SourceConstructFlags.UnionCase, 1), DebuggerNonUserCode] get { return _unique_CompanyWide; } }

    /// <summary>True if this is a 'CompanyWide' value</summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
    public bool IsCompanyWide { [DebuggerNonUserCode] get { return this.Tag == 1; } }
    /// <summary>
    /// Shared instance behind NamedUser, tag 2.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly LicenseUserType _unique_NamedUser = new LicenseUserType(2);

    /// <summary>A license to a named individual</summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
    public static LicenseUserType NamedUser { [CompilationMapping(SourceConstructFlags.UnionCase, 2), DebuggerNonUserCode] get { return _unique_NamedUser; } }

    /// <summary>True if this is a 'NamedUser' value</summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
    public bool IsNamedUser { [DebuggerNonUserCode] get { return this.Tag == 2; } }

    /// <summary>An unknown license type</summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 3), DebuggerNonUserCode]
    public static LicenseUserType NewUnknown(  string _message) {
        // Unlike the other cases, each call allocates a new object, so two Unknowns with the same
        // message are different instances that still compare equal.
        return new LicenseUserType.Unknown(_message);
    }

    /// <summary>True if this is a 'Unknown' value</summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
    public bool IsUnknown { [DebuggerNonUserCode] get { return this.Tag == 3; } }

    [System.Diagnostics.CodeAnalysis.DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LicenseUserType))]
    [DebuggerNonUserCode]
    internal LicenseUserType(int _tag) {
        // The tag alone decides the case, so an Unknown must always be built with 3 for the casts
        // in the comparison methods to succeed.
        this._tag = _tag;
    }

    /// <summary>Tag for LicenseUserType</summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
    public int Tag { [DebuggerNonUserCode] get { return this._tag; } }
    [SpecialName, DebuggerNonUserCode]
    internal  string __DebugDisplay() {
        // Used by the DebuggerDisplay attribute on the class, so this text is what a debugger
        // shows for a value.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LicenseUserType, string>>(new PrintfFormat<FSharpFunc<LicenseUserType, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    public override string ToString() {
        // Formats the value with FSharp.Core's structured %A printing, which includes the message
        // for Unknown.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LicenseUserType, string>>(new PrintfFormat<FSharpFunc<LicenseUserType, string>, Unit, string, string, LicenseUserType>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders by tag, giving MVP &lt; CompanyWide &lt; NamedUser &lt; Unknown; for example, MVP
    /// against NamedUser returns 0 - 2 = -2, and a null argument sorts below any value.
    /// </summary>
    public int CompareTo(LicenseUserType obj) {
        if (this != null) {
            var c = this;
            if (obj != null) {
                var d = obj;
                int c_tag = c._tag;
                int d_tag = d._tag;
                if (c_tag == d_tag) {
                    if (c.Tag == 3) {
                        var c_Unknown = (LicenseUserType.Unknown)c;
                        var d_Unknown = (LicenseUserType.Unknown)d;
                        // Two Unknowns are ordered by their messages with an ordinal,
                        // case-sensitive comparison, so "A" sorts before "a".
                        return string.CompareOrdinal(c_Unknown._message, d_Unknown._message);
                    } else {
                        return 0;
                    }
                } else {
                    return c_tag - d_tag;
                }
            } else {
                return 1;
            }
        } else {
            if (obj != null) {
                return -1;
            } else {
                return 0;
            }
        }
    }

    public int CompareTo(object obj) {
        // The cast throws InvalidCastException when obj is neither null nor a LicenseUserType.
        return this.CompareTo((LicenseUserType)obj);
    }

    /// <summary>
    /// Applies the same tag-then-message ordering as CompareTo(LicenseUserType), casting obj the
    /// same way.
    /// </summary>
    public int CompareTo(object  obj, IComparer comp) {
        var c = (LicenseUserType)(obj);
        if (this != null) {
            var c_2 = this;
            if ((LicenseUserType)(obj) != null) {
                var d = (LicenseUserType)(obj);
                int c_tag = c_2._tag;
                int d_tag = d._tag;
                if (c_tag == d_tag) {
                    if (c_2.Tag == 3) {
                        var c_Unknown = (LicenseUserType.Unknown)c_2;
                        var d_Unknown = (LicenseUserType.Unknown)d;
                        return string.CompareOrdinal(c_Unknown._message, d_Unknown._message);
                    } else {
                        return 0;
                    }
                } else {
                    return c_tag - d_tag;
                }
            } else {
                return 1;
            }
        } else {
            if ((LicenseUserType)(obj) != null) {
                return -1;
            } else {
                return 0;
            }
        }
    }

    /// <summary>
    /// Each case without a message hashes to its tag (MVP 0, CompanyWide 1, NamedUser 2), which
    /// keeps equal values at equal hashes because those cases have only one instance each.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
        if (this != null) {
            var x = this;
            int final;
            int tmp1;
            int tmp2;
            string strVal;
            var hash1 = 0;
            if (x.Tag == 3) {
                var x_3 = (LicenseUserType.Unknown)x;
                hash1 = 3;
                strVal = x_3._message;
                if (strVal != null) {
                    tmp2 = strVal.GetHashCode();
                } else {
                    tmp2 = 0;
                }
                tmp1 = tmp2;
                // With hash1 = 3 the shift term is (3 << 6) + (3 >> 2) = 192 + 0, so the result is
                // the fixed constant plus the message hash plus 192, with a null message
                // contributing 0.
                final = -1640531527 + tmp1 + ((hash1 << 6) + (hash1 >> 2));
                return final;
            } else {
                return x._tag;
            }
        } else {
            return 0;
        }
    }

    public sealed override int GetHashCode() {
        // Routing through the comparer overload keeps this and the structural hash in agreement.
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Same result as Equals(LicenseUserType): equal tags match, except that Unknowns also need
    /// equal messages.
    /// </summary>
    public bool Equals(LicenseUserType obj, IEqualityComparer comp) {
        if (this != null) {
            var c = this;
            if (obj != null) {
                var d = obj;
                int c_tag = c._tag;
                int d_tag = d._tag;
                if (c_tag == d_tag) {
                    if (c.Tag == 3) {
                        var c_Unknown = (LicenseUserType.Unknown)c;
                        var d_Unknown = (LicenseUserType.Unknown)d;
                        // Static string.Equals is ordinal and accepts nulls, so two Unknowns with
                        // null messages are equal.
                        return string.Equals(c_Unknown._message, d_Unknown._message);
                    } else {
                        return true;
                    }
                } else {
                    return false;
                }
            } else {
                return false;
            }
        } else {
            return obj is null;
        }
    }

    /// <summary>
    /// A null obj or one of another type is never equal.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
        if (obj is LicenseUserType) {
            var d = (LicenseUserType)obj;
            return this.Equals(d, comp);
        } else {
            return false;
        }
    }

    /// <summary>Determine the license type from a license object</summary>
    public static LicenseUserType OfLicense(CryptoLicense license) {
        // Both fields are read before any check, and each is passed through TrimOrEmpty before
        // being tested for emptiness.
        var data = new UserData(license);
        var comp = LicenseUtilities.TrimOrEmpty(data.lookup("LicensedToCompany"));
        var user = LicenseUtilities.TrimOrEmpty(data.lookup("LicensedToUser"));
        // Checks run in a fixed order. A missing company makes the value Unknown even when a user
        // is present. A company with no user is CompanyWide even when the company is "MVP", so
        // company "MVP" with user "" yields CompanyWide. MVP needs an exact, case-sensitive "MVP"
        // and a non-empty user, and any other company with a user gives NamedUser.
        if (string.IsNullOrEmpty(comp)) return NewUnknown("License has no LicensedToCompany");
        else if (string.IsNullOrEmpty(user)) return CompanyWide;
        else if (string.Equals(comp, "MVP")) return MVP;
        else return NamedUser;
    }

    /// <summary>
    /// Matching tags are enough for the three shared cases; Unknowns also need their messages to
    /// match.
    /// </summary>
    public bool Equals(LicenseUserType obj) {
        if (this != null) {
            var c = this;
            if (obj != null) {
                var d = obj;
                int c_tag = c._tag;
                int d_tag = d._tag;
                if (c_tag == d_tag) {
                    if (c.Tag == 3) {
                        var c_Unknown = (LicenseUserType.Unknown)c;
                        var d_Unknown = (LicenseUserType.Unknown)d;
                        return string.Equals(c_Unknown._message, d_Unknown._message);
                    } else {
                        return true;
                    }
                } else {
                    return false;
                }
            } else {
                return false;
            }
        } else {
            return obj is null;
        }
    }

    /// <summary>
    /// Delegates to the typed Equals after a type check, so a null obj or one of another type
    /// returns false.
    /// </summary>
    public sealed override bool Equals(object obj) {
        if (obj is LicenseUserType) {
            var d = (LicenseUserType)obj;
            return this.Equals(d);
        } else {
            return false;
        }
    }

    /// <summary>An unknown license type</summary>
    [System.Serializable, SpecialName, DebuggerTypeProxy(typeof(LicenseUserType.UnknownDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Unknown : LicenseUserType {
        /// <summary>
        /// May be null, since NewUnknown passes its argument through unchecked; hashing, ordering
        /// and equality all accept a null message.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _message;

        /// <summary>
        /// Always passes tag 3 to the base, which is what lets the base class cast to Unknown
        /// whenever it sees that tag.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LicenseUserType))]
        [DebuggerNonUserCode]
        internal Unknown(string _message) : base(3) {
            this._message = _message;
        }

        /// <summary>
        /// Public read access to the explanation given when the Unknown value was created.
        /// </summary>
        [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public string message { [DebuggerNonUserCode] get { return this._message; } }
    }

    /// <summary>
    /// Registered as the debugger type proxy for Unknown, so a debugger lists the message as a
    /// property instead of showing the hidden fields.
    /// </summary>
    [SpecialName]
    internal class UnknownDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal LicenseUserType.Unknown _obj;

        [System.Diagnostics.CodeAnalysis.DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LicenseUserType))]
        [DebuggerNonUserCode]
        public UnknownDebugView(LicenseUserType.Unknown obj) {
            // Holds the inspected instance; the proxy keeps no other state.
            this._obj = obj;
        }

        [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public string message { [DebuggerNonUserCode] get { return this._obj._message; } }
    }

}
