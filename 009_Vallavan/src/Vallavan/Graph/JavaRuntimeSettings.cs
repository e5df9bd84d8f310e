/*
 * Holds settings for starting a Java runtime as an immutable record: optional minimum and maximum
 * heap sizes and a flag for a suspended debugger. A two-argument constructor fills in false for
 * the debugger flag. Equality, hashing and ordering all read the same three fields. Ordering sorts
 * by MinHeapSize, then MaxHeapSize, then the debugger flag, and stops at the first field that
 * differs. The typed and object CompareTo overloads share this field order, and the
 * comparer-taking forms pass their comparer through to the heap-size options. ToString prints the
 * record in F# '%+A' format.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Channels;

using Microsoft.FSharp.Core;

using Vallavan.Basis;

namespace Vallavan.Graph;

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class JavaRuntimeSettings : IEquatable<JavaRuntimeSettings>, IStructuralEquatable, IComparable<JavaRuntimeSettings>, IComparable, IStructuralComparable
{
    /// <inheritdoc/>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(JavaRuntimeSettings))]
    public JavaRuntimeSettings(FSharpOption<UInt32> minHeapSize, FSharpOption<UInt32> maxHeapSize, Boolean enableDebugging) => (this.MinHeapSize, this.MaxHeapSize, this.EnableDebugging) = (minHeapSize, maxHeapSize, enableDebugging);

    /// <summary>Heap sizes only, without a debugger.</summary>
    public JavaRuntimeSettings(FSharpOption<UInt32> minHeapSize, FSharpOption<UInt32> maxHeapSize) : this(minHeapSize, maxHeapSize, false) { }

    /// the minimum heap size in megabytes
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Microsoft.FSharp.Core.FSharpOption<System.UInt32> MinHeapSize { get; }
    /// the maximum heap size in megabytes
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public Microsoft.FSharp.Core.FSharpOption<System.UInt32> MaxHeapSize { get; }
    /// <summary>
    /// whether to create a suspended debugger
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public Boolean EnableDebugging { get; }

    /// <inheritdoc/>    
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<JavaRuntimeSettings, string>>(new PrintfFormat<FSharpFunc<JavaRuntimeSettings, string>, Unit, string, string, JavaRuntimeSettings>("%+A")).Invoke(this);

    /// <summary>
    /// Orders null before any instance and treats two nulls as equal. It then compares the
    /// heap-size options with the F# generic comparer, where None sorts before any Some value.
    /// </summary>
    public Int32 CompareTo(JavaRuntimeSettings obj)
    {
        if (this is null)
        {
            if (obj is null)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }
        if (obj is null)
        {
            return 1;
        }
        Int32 num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<UInt32>>(LanguagePrimitives.GenericComparer, this.MinHeapSize, obj.MinHeapSize);
        if (num != 0)
        {
            Int32 num3 = num;
            return num3;
        }
        Int32 num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<UInt32>>(LanguagePrimitives.GenericComparer, this.MaxHeapSize, obj.MaxHeapSize);
        if (num2 != 0)
        {
            Int32 num4 = num2;
            return num4;
        }
        // Reached only when both heap sizes tie. Subtracting the flags as 0 or 1 yields -1, 0 or
        // 1, so settings without debugging sort before otherwise equal settings with it; for
        // example, true against false gives 1 - 0 = 1.
        return (this.EnableDebugging ? 1 : 0) - (obj.EnableDebugging ? 1 : 0);
    }

    /// <summary>
    /// Object specific implementation of System.IComparable.CompareTo
    /// </summary>
    /// <param name="obj">An object to compare to (cast to type)</param>
    public Int32 CompareTo(System.Object obj)
    {
        // The cast throws InvalidCastException for an object of another type. A null obj casts to
        // null and, with a non-null this, returns 1.
        return this.CompareTo((JavaRuntimeSettings)obj);
    }

    /// <summary>
    /// Uses the same ordering as CompareTo(JavaRuntimeSettings), except that the supplied comparer
    /// is used for the two heap-size options. The cast up front fails in the same way for an object
    /// of another type.
    /// </summary>
    public Int32 CompareTo(System.Object obj, System.Collections.IComparer comp)
    {
        var tupledArg = (JavaRuntimeSettings)obj;
        JavaRuntimeSettings tupledArg2 = this;
        if (tupledArg2 is null)
        {
            if (tupledArg is null)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }
        if (tupledArg is null)
        {
            return 1;
        }
        Int32 num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<UInt32>>(comp, this.MinHeapSize, tupledArg.MinHeapSize);
        if (num != 0)
        {
            Int32 num3 = num;
            return num3;
        }
        Int32 num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<UInt32>>(comp, this.MaxHeapSize, tupledArg.MaxHeapSize);
        if (num2 != 0)
        {
            Int32 num4 = num2;
            return num4;
        }
        return (this.EnableDebugging ? 1 : 0) - (tupledArg.EnableDebugging ? 1 : 0);
    }

    /// <summary>
    /// Folds the fields into num from 0 in the order EnableDebugging, MaxHeapSize, MinHeapSize.
    /// Each step adds a fixed constant to the field hash plus num shifted left by 6 and right by 2,
    /// so with EnableDebugging true the first step adds 1 to that constant.
    /// </summary>
    public Int32 GetHashCode(IEqualityComparer comp)
    {
        JavaRuntimeSettings tupledArg = this;
        if (tupledArg is null)
        {
            return 0;
        }
        else
        {
            Int32 num = 0;
            num = -1640531527 + ((this.EnableDebugging ? 1 : 0) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<UInt32>>(comp, this.MaxHeapSize) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<UInt32>>(comp, this.MinHeapSize) + ((num << 6) + (num >> 2)));
            return num;
        }
    }

    /// <summary>
    /// Hashes with the F# generic equality comparer.
    /// </summary>
    public override Int32 GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Checks MinHeapSize, then MaxHeapSize with the supplied comparer, and the debugger flag last.
    /// The first mismatch returns false, and a null this equals only a null obj.
    /// </summary>
    public Boolean Equals(JavaRuntimeSettings obj, IEqualityComparer comp)
    {
        JavaRuntimeSettings tupledArg = this;
        if (tupledArg is null)
        {
            return obj is null;
        }
        else
        {
            if (obj is null)
            {
                return false;
            }
            else
            {
                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<UInt32>>(comp, this.MinHeapSize, obj.MinHeapSize))
                {
                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<UInt32>>(comp, this.MaxHeapSize, obj.MaxHeapSize))
                    {
                        return this.EnableDebugging == obj.EnableDebugging;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// Returns false for null or any other type, and otherwise defers to the typed comparer
    /// overload.
    /// </summary>
    public Boolean Equals(System.Object obj, IEqualityComparer comp)
    {
        var that = this;
        if (obj is JavaRuntimeSettings)
        {
            var tupledArg = (JavaRuntimeSettings)obj;
            return that.Equals(tupledArg, comp);
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Keeps the same checks and null rules as the comparer overload, but the heap-size options use
    /// F# generic equality.
    /// </summary>
    public Boolean Equals(JavaRuntimeSettings obj)
    {
        JavaRuntimeSettings tupledArg = this;
        if (tupledArg is null)
        {
            return obj is null;
        }
        else
        {
            if (obj is null)
            {
                return false;
            }
            else
            {
                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<UInt32>>(this.MinHeapSize, obj.MinHeapSize))
                {
                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<UInt32>>(this.MaxHeapSize, obj.MaxHeapSize))
                    {
                        return this.EnableDebugging == obj.EnableDebugging;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// Null and other types are unequal, and a JavaRuntimeSettings is handed to the typed Equals.
    /// </summary>
    public override Boolean Equals(System.Object obj)
    {
        if (obj is JavaRuntimeSettings)
        {
            var tupledArg = (JavaRuntimeSettings)obj;
            return this.Equals(tupledArg);
        }
        else
        {
            return false;
        }
    }
}
