/*
 * Holds one immutable record of release information (version text, release date, status text,
 * severity, download link and release-notes link) with structural equality, hashing, ordering and
 * text formatting. The constructor fills six readonly fields, and the public properties only read
 * them back. Ordering compares the version strings ordinally first and passes ties to
 * ProductStatusOps. Equality compares all six fields here, in order, and stops at the first
 * mismatch. Hashing is done entirely by ProductStatusOps.
 */
namespace Vallavan.License;

using System;
using System.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

/// <summary>
/// Sealed and immutable: every field is readonly and is set only in the constructor. Instances are
/// therefore safe to use as dictionary keys or to sort, as long as StatusSeverity's own equality
/// and hashing agree.
/// </summary>
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
[global::System.Serializable]
public sealed class ProductStatus : IEquatable<global::Vallavan.License.ProductStatus>, IStructuralEquatable, IComparable<global::Vallavan.License.ProductStatus>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Version is kept as raw text, and ordering compares it ordinally, character by character, not
    /// as a parsed numeric version.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly string version;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly System.DateTime releaseDate;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly string status;

    /// <summary>
    /// Compared through StatusSeverity's own Equals. It is the only field whose comparison receives
    /// the IEqualityComparer passed to the comparer-based Equals.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly global::Vallavan.License.StatusSeverity statusSeverity;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly string downloadLink;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly string releaseNotesLink;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public string Version
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.version;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public System.DateTime ReleaseDate
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.releaseDate;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    public string Status
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.status;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
    public global::Vallavan.License.StatusSeverity StatusSeverity
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.statusSeverity;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
    public string DownloadLink
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.downloadLink;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
    public string ReleaseNotesLink
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.releaseNotesLink;
        }
    }

    /// <summary>
    /// Stores the arguments as given without validation, so null strings are accepted. The equality
    /// code treats two nulls in the same field as equal.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.License.ProductStatus))]
    public ProductStatus(string version, System.DateTime releaseDate, string status, global::Vallavan.License.StatusSeverity statusSeverity, string downloadLink, string releaseNotesLink)
    {
        this.version = version;
        this.releaseDate = releaseDate;
        this.status = status;
        this.statusSeverity = statusSeverity;
        this.downloadLink = downloadLink;
        this.releaseNotesLink = releaseNotesLink;
    }

    /// <summary>
    /// The "%+A" format prints the record structurally, with each field name and value, rather than
    /// the type name that object.ToString would return.
    /// </summary>
    public override string ToString()
    {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.License.ProductStatus, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.License.ProductStatus>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders by Version first, using String.CompareOrdinal. For example, "1.10" against "1.9"
    /// stops at the third character, where '1' (0x31) is less than '9' (0x39), so "1.10" sorts
    /// before "1.9". A null argument sorts before any instance.
    /// </summary>
    public int CompareTo(global::Vallavan.License.ProductStatus obj)
    {
        if (this == null)
        {
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }
        else
        {
            if (obj == null)
            {
                return 1;
            }
            else
            {
                int c;
                // The version strings are compared by UTF-16 code unit, not by culture. The result
                // therefore does not change with the current culture, but it does not follow
                // numeric order.
                c = System.String.CompareOrdinal(this.version, obj.version);
                if (c < 0)
                {
                    return c;
                }
                else
                {
                    if (c > 0)
                    {
                        return c;
                    }
                    else
                    {
                        // Only reached when the versions are ordinally equal. ProductStatusOps
                        // then decides the order, and the order of the remaining fields depends on
                        // it.
                        return global::Vallavan.License.Internal.ProductStatusOps.CompareProductStatus(this, obj, null);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The cast is unchecked: a non-null argument of another type throws InvalidCastException, and
    /// a null argument becomes the null case of the typed overload.
    /// </summary>
    public int CompareTo(object obj)
    {
        return this.CompareTo((global::Vallavan.License.ProductStatus)obj);
    }

    /// <summary>
    /// Follows the same steps as the typed CompareTo, but the version tie is settled by the
    /// comparer-aware helper, which receives comp.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        global::Vallavan.License.ProductStatus c;
        // Casting before the null checks means an argument of the wrong type throws here instead
        // of returning a result.
        c = (global::Vallavan.License.ProductStatus)obj;
        if (this == null)
        {
            if (c == null)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }
        else
        {
            if (c == null)
            {
                return 1;
            }
            else
            {
                int f;
                f = System.String.CompareOrdinal(this.version, c.version);
                if (f < 0)
                {
                    return f;
                }
                else
                {
                    if (f > 0)
                    {
                        return f;
                    }
                    else
                    {
                        // The version comparison above ignores comp. Only this tie-break receives
                        // it.
                        return global::Vallavan.License.Internal.ProductStatusOps.CompareProductStatusWithComparer(comp, this, c, null);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The hash is computed entirely by ProductStatusOps with the given comparer. Equal records
    /// must hash the same, so any change to which fields Equals compares must be matched there.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this == null)
        {
            return 0;
        }
        else
        {
            return global::Vallavan.License.Internal.ProductStatusOps.GetProductStatusHashCode(comp, this, null);
        }
    }

    /// <summary>
    /// Uses the F# generic equality comparer, so the parameterless hash and the comparer-based hash
    /// agree when that comparer is used.
    /// </summary>
    public override int GetHashCode()
    {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Checks the fields in declaration order and stops at the first difference. Apart from the
    /// severity comparison, the comp argument has no effect.
    /// </summary>
    public bool Equals(global::Vallavan.License.ProductStatus obj, IEqualityComparer comp)
    {
        if (this == null)
        {
            return obj == null;
        }
        else
        {
            bool pass;
            if (obj != null)
            {
                // object.Equals returns true when both strings are null and false when only one
                // is. Otherwise it uses ordinal, case-sensitive string equality.
                if (object.Equals(this.version, obj.version))
                {
                    // DateTime.Equals compares only the tick count. Two dates with the same ticks
                    // but different Kind (for example Utc and Local) count as equal.
                    if (System.DateTime.Equals(this.releaseDate, obj.releaseDate))
                    {
                        if (object.Equals(this.status, obj.status))
                        {
                            global::Vallavan.License.StatusSeverity c = this.statusSeverity;
                            global::Vallavan.License.StatusSeverity f = obj.statusSeverity;
                            // The severities are copied into locals so that the comparer-aware
                            // Equals on StatusSeverity can be called with comp.
                            if (c.Equals(f, comp))
                            {
                                if (object.Equals(this.downloadLink, obj.downloadLink))
                                {
                                    pass = object.Equals(this.releaseNotesLink, obj.releaseNotesLink);
                                }
                                else
                                {
                                    pass = false;
                                }
                            }
                            else
                            {
                                pass = false;
                            }
                        }
                        else
                        {
                            pass = false;
                        }
                    }
                    else
                    {
                        pass = false;
                    }
                }
                else
                {
                    pass = false;
                }
            }
            else
            {
                pass = false;
            }
            // pass holds the combined result of every field check. Any mismatch along the chain
            // has already set it to false.
            if (pass)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Uses an `as` cast, so a null argument or one of another type gives false instead of
    /// throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        global::Vallavan.License.ProductStatus f;
        f = this;
        global::Vallavan.License.ProductStatus c;
        c = obj as global::Vallavan.License.ProductStatus;
        if (c != null)
        {
            return f.Equals(c, comp);
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Checks the same fields in the same order as the comparer overload, but calls
    /// StatusSeverity's parameterless Equals. The two overloads agree only if StatusSeverity's two
    /// Equals methods agree.
    /// </summary>
    public bool Equals(global::Vallavan.License.ProductStatus obj)
    {
        if (this == null)
        {
            return obj == null;
        }
        else
        {
            bool pass;
            if (obj != null)
            {
                if (object.Equals(this.version, obj.version))
                {
                    if (System.DateTime.Equals(this.releaseDate, obj.releaseDate))
                    {
                        if (object.Equals(this.status, obj.status))
                        {
                            // This call uses the default equality of StatusSeverity, not a
                            // caller-supplied comparer.
                            if (this.statusSeverity.Equals(obj.statusSeverity))
                            {
                                if (object.Equals(this.downloadLink, obj.downloadLink))
                                {
                                    pass = object.Equals(this.releaseNotesLink, obj.releaseNotesLink);
                                }
                                else
                                {
                                    pass = false;
                                }
                            }
                            else
                            {
                                pass = false;
                            }
                        }
                        else
                        {
                            pass = false;
                        }
                    }
                    else
                    {
                        pass = false;
                    }
                }
                else
                {
                    pass = false;
                }
            }
            else
            {
                pass = false;
            }
            if (pass)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Returns false for null or for any other type. Otherwise it defers to the typed
    /// field-by-field Equals.
    /// </summary>
    public override bool Equals(object obj)
    {
        global::Vallavan.License.ProductStatus c;
        c = obj as global::Vallavan.License.ProductStatus;
        if (c != null)
        {
            return this.Equals(c);
        }
        else
        {
            return false;
        }
    }
}
