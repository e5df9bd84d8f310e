namespace Vallavan.Workspace;

using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

/// <summary>
/// Constraints on visibility of resources. Analyzers may impose additional constraints,
/// but cannot impose weaker ones. When analysis in message body is enqueued it compares configuraiton policy and policy the analyzer enforces and
/// picks a stricter one.
/// </summary>
/// <param name="allowDebugging">Permit debugger to attach to the process.
/// Happens both in case of managed languages and native ones.
/// VSCode provides the best debugging experience, though a client can decompile loaded assemblies.
/// </param>
/// <param name="allowDownloadingSource">Permit the debugger to download source code from the build system.
/// Typically, the client will likely prompt the user to confirm downloading depending on the project build system and source code size.
/// </param>
/// <param name="includeSourceInSymbolFile">Permit embedding sources in symbol file.</param>
[method: DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ResourceExposurePolicy))]
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ResourceExposurePolicy(FSharpOption<bool> allowDebugging, FSharpOption<bool> allowDownloadingSource, FSharpOption<bool> includeSourceInSymbolFile) :
    IEquatable<ResourceExposurePolicy>,
    IStructuralEquatable,
    IComparable<ResourceExposurePolicy>,
    IComparable,
    IStructuralComparable
{
    /// <summary>
    /// Each option has three states, where None means unspecified and is distinct from Some false
    /// in equality, hashing and ordering.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<bool> debuggingAllowed = allowDebugging;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<bool> downloadingSourceAllowed = allowDownloadingSource;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<bool> sourceInSymbolFile = includeSourceInSymbolFile;

    /// <summary>
    /// Permit debugger to attach to the process.
    /// Happens both in case of managed languages and native ones.
    /// VSCode provides the best debugging experience, though a client can decompile loaded assemblies.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpOption<bool> AllowDebugging
    {
        [DebuggerNonUserCode]
        get => debuggingAllowed;
    }

    /// <summary>
    /// Permit the debugger to download source code from the build system.
    /// Typically, the client will likely prompt the user to confirm downloading depending on the project build system and source code size.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpOption<bool> AllowDownloadingSource
    {
        [DebuggerNonUserCode]
        get => downloadingSourceAllowed;
    }

    /// <summary>
    /// Permit embedding sources in symbol file.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpOption<bool> IncludeSourceInSymbolFile
    {
        [DebuggerNonUserCode]
        get => sourceInSymbolFile;
    }

    /// <summary />
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ResourceExposurePolicy, string>, Unit, string, string, ResourceExposurePolicy>("%+A")).Invoke(this);
    /// <summary />
    public int CompareTo(ResourceExposurePolicy obj)
    {
        if (this is not null)
        {
            if (obj is not null)
            {
                int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, AllowDebugging, obj.AllowDebugging);
                if (num != 0)
                {
                    return num;
                }
                int num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, AllowDownloadingSource, obj.AllowDownloadingSource);
                if (num2 != 0)
                {
                    return num2;
                }
                // Ordering is lexicographic in field order: AllowDebugging, then
                // AllowDownloadingSource, then IncludeSourceInSymbolFile. Under F# option ordering
                // None sorts before Some false, and Some false sorts before Some true.
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, IncludeSourceInSymbolFile, obj.IncludeSourceInSymbolFile);
            }
            // Any non-null policy sorts after null.
            return 1;
        }
        // Two nulls compare as 0. A null receiver sorts before a non-null argument.
        return (obj == null) ? 0 : (-1);
    }
    /// <summary />
    public int CompareTo(object obj) =>
        CompareTo((ResourceExposurePolicy)obj);
    /// <summary />
    public int CompareTo(object obj, IComparer comp)
    {
        // The cast throws InvalidCastException when obj is not a ResourceExposurePolicy. A null
        // obj passes the cast and is handled by the null branches below.
        var exposurePolicy = (ResourceExposurePolicy)obj;
        if (this is not null)
        {
            if ((ResourceExposurePolicy)obj is not null)
            {
                int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, AllowDebugging, exposurePolicy.AllowDebugging);
                if (num != 0)
                {
                    return num;
                }
                int num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, AllowDownloadingSource, exposurePolicy.AllowDownloadingSource);
                if (num2 != 0)
                {
                    return num2;
                }
                // Has the same field order as CompareTo(ResourceExposurePolicy), but the fields
                // are compared with the caller's comparer instead of GenericComparer. The two
                // overloads agree only when comp orders options the same way.
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, IncludeSourceInSymbolFile, exposurePolicy.IncludeSourceInSymbolFile);
            }
            return 1;
        }
        return ((ResourceExposurePolicy)obj == null) ? 0 : (-1);
    }
    /// <summary />
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this is not null)
        {
            int num = 0;
            // Fields are folded in reverse declaration order, ending with AllowDebugging, and each
            // step is seeded from the previous num. Changing this order changes hash values while
            // equality stays the same.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, IncludeSourceInSymbolFile) + ((num <<6 ) + (num >>2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, AllowDownloadingSource) + ((num <<6 ) + (num >>2)));
            // The final "| 0" leaves the value unchanged. Overflow wraps because C# arithmetic
            // here is unchecked by default.
            return (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, AllowDebugging) + ((num <<6 ) + (num >>2)))) | 0;
        }
        // A null instance hashes to 0, which keeps it consistent with two nulls being equal.
        return 0;
    }
    /// <summary />
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    /// <summary />
    public bool Equals(ResourceExposurePolicy obj, IEqualityComparer comp)
    {
        if (this is not null)
        {
            if (obj is not null)
            {
                // All three fields must match under comp. Evaluation stops at the first mismatch,
                // in declaration order.
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, AllowDebugging, obj.AllowDebugging) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, AllowDownloadingSource, obj.AllowDownloadingSource) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, IncludeSourceInSymbolFile, obj.IncludeSourceInSymbolFile);
            }
            return false;
        }
        return obj is null;
    }
    /// <summary />
    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is ResourceExposurePolicy obj2
        && Equals(obj2, comp);
    /// <summary />
    public bool Equals(ResourceExposurePolicy obj)
    {
        if (this is not null)
        {
            if (obj is not null)
            {
                // This equality must agree with CompareTo returning 0 and with GetHashCode, so
                // that the type behaves correctly in sorted and hashed collections. A new field
                // has to be added to all of these methods.
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(AllowDebugging, obj.AllowDebugging) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(AllowDownloadingSource, obj.AllowDownloadingSource) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(IncludeSourceInSymbolFile, obj.IncludeSourceInSymbolFile);
            }
            return false;
        }
        // A null receiver is equal only to a null argument.
        return obj is null;
    }
    /// <summary />
    public sealed override bool Equals(object obj) =>
        obj is ResourceExposurePolicy obj2
        && Equals(obj2);
}
