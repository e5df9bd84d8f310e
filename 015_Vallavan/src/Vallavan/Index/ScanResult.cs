/*
 * Holds the result of a scan as two immutable arrays of object descriptors, exposed as Descriptors
 * and Unsupported, and reports their combined size through Count. Equality, hashing and ordering
 * are structural over both arrays and go through the F# generic equality, hashing and comparison
 * helpers. Equality and ordering both examine Descriptors before Unsupported.
 */
using System;
using System.Collections.Immutable;
using Vallavan.Syntax;

namespace Vallavan.Index;

/// <summary>
/// Sealed record type; both arrays are set once in the constructor and are never replaced.
/// </summary>
[Serializable]
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
public sealed class ScanResult : IEquatable<ScanResult>, System.Collections.IStructuralEquatable, IComparable<ScanResult>, IComparable, System.Collections.IStructuralComparable
{
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly ImmutableArray<Vallavan.Syntax.ObjectDescriptor> _descriptors;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly ImmutableArray<Vallavan.Syntax.ObjectDescriptor> _unsupported;

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public ImmutableArray<Vallavan.Syntax.ObjectDescriptor> Descriptors
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this._descriptors;
        }
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public ImmutableArray<Vallavan.Syntax.ObjectDescriptor> Unsupported
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this._unsupported;
        }
    }

    /// <summary>
    /// Stores both arrays as given, with no check that they are disjoint, so the same descriptor
    /// may appear in both.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ScanResult))]
    public ScanResult(ImmutableArray<Vallavan.Syntax.ObjectDescriptor> descriptors, ImmutableArray<Vallavan.Syntax.ObjectDescriptor> unsupported)
    {
        this._descriptors = descriptors;
        this._unsupported = unsupported;
    }

    public override string ToString()
    {
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<ScanResult, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ScanResult, string>, Microsoft.FSharp.Core.Unit, string, string, ScanResult>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders the two arrays lexicographically: Descriptors decide unless they compare equal, and
    /// only then does Unsupported break the tie. A null argument sorts before this instance, so the
    /// result is 1.
    /// </summary>
    public int CompareTo(ScanResult obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int result = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this._descriptors, obj._descriptors);
                if (result < 0)
                    return result;

                if (result > 0)
                    return result;

                return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this._unsupported, obj._unsupported);
            }
            else
                return 1;
        }
        else
            return obj == null ? 0 : -1;
    }

    /// <summary>
    /// The cast throws InvalidCastException for an argument that is not a ScanResult, while null
    /// passes through the cast and yields 1.
    /// </summary>
    public int CompareTo(object obj)
    {
        return this.CompareTo((ScanResult) obj);
    }

    /// <summary>
    /// Same ordering as CompareTo(ScanResult), but the caller's comparer is passed into the
    /// comparison of both arrays.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
        ScanResult other = (ScanResult) obj;
        if (this != null)
        {
            if (other != null)
            {
                int result = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this._descriptors, other._descriptors);
                if (result < 0)
                    return result;

                if (result > 0)
                    return result;

                return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this._unsupported, other._unsupported);
            }
            else
                return 1;
        }
        else
            return other == null ? 0 : -1;
    }

    /// <summary>
    /// Uses the same shift-and-add step as LoadedObject but hashes Unsupported before Descriptors.
    /// Equal values still hash equal even though this order differs from the comparison order.
    /// Starting from 0, the first step yields C + unsupportedHash, and that result is shifted into
    /// the Descriptors step.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
        if (this != null)
        {
            int hash = 0;
            hash = (-1640531527) + ((Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this._unsupported) + ((hash << 6) + (hash >> 2))));
            hash = (-1640531527) + ((Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this._descriptors) + ((hash << 6) + (hash >> 2))));
            return hash;
        }
        else
            return 0;
    }

    public sealed override int GetHashCode()
    {
        return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Short-circuits: Unsupported is compared only when Descriptors are equal under the given
    /// comparer.
    /// </summary>
    public bool Equals(ScanResult obj, System.Collections.IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this._descriptors, obj._descriptors))
                    return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this._unsupported, obj._unsupported);
                else
                    return false;
            }
            else
                return false;
        }
        else
            return obj == null;
    }

    /// <summary>
    /// Null or an argument that is not a ScanResult returns false; otherwise the comparer-free
    /// typed overload decides.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        ScanResult other = obj as ScanResult;
        if (other != null)
            return this.Equals(other);
        else
            return false;
    }

    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
        ScanResult other = obj as ScanResult;
        if (other != null)
            return this.Equals(other, comp);
        else
            return false;
    }

    /// <summary>
    /// Total entries across both arrays. For example, 3 in Descriptors and 2 in Unsupported gives
    /// 5, and a descriptor present in both arrays is counted twice.
    /// </summary>
    public int Count
    {
        get
        {
            return this._descriptors.Length + this._unsupported.Length;
        }
    }

    /// <summary>
    /// Comparer-free equality using the F# generic equality intrinsic on each array, with
    /// Descriptors checked first and Unsupported checked only when they match.
    /// </summary>
    public bool Equals(ScanResult obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this._descriptors, obj._descriptors))
                    return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this._unsupported, obj._unsupported);
                else
                    return false;
            }
            else
                return false;
        }
        else
            return obj == null;
    }
}
