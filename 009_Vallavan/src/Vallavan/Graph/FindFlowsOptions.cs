/*
 * Holds the inputs of one 'find flows' query as an immutable record: the origin node, the
 * direction, a progress sink and an optional result limit, all set once by the constructor.
 * Equality compares all four fields, testing OriginNode and Direction first and reaching the
 * progress sink and limit only if those match. The hash combines the same four fields, so options
 * that compare equal hash alike. ToString prints the record in F# '%+A' format.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Channels;

using Microsoft.FSharp.Core;

using Vallavan.Basis;
using Vallavan.License;

namespace Vallavan.Graph;

/// <summary>
/// options to control the 'find flows' query
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class FindFlowsOptions : IEquatable<FindFlowsOptions>, IStructuralEquatable
{
    /// <inheritdoc/>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FindFlowsOptions))]
    public FindFlowsOptions(Int64 originNode, FlowDirection direction, IProgress<ProgressInfo> progress, FSharpOption<Int32> limit) => (this.OriginNode, this.Direction, this.Progress, this.Limit) = (originNode, direction, progress, limit);

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Int64 OriginNode { get; }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FlowDirection Direction { get; }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public IProgress<ProgressInfo> Progress { get; }
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpOption<Int32> Limit { get; }

    /// <inheritdoc/>    
    public override System.String ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FindFlowsOptions, System.String>>(new PrintfFormat<FSharpFunc<FindFlowsOptions, System.String>, Unit, System.String, System.String, FindFlowsOptions>("%+A")).Invoke(this);

    /// <summary>
    /// Folds the four field hashes into num, starting from 0, in the order Limit, Progress,
    /// Direction, OriginNode. Each step adds a fixed constant to the field hash plus num shifted
    /// left by 6 and num shifted right by 2, so the same values placed in a different field order
    /// give a different hash.
    /// </summary>
    public Int32 GetHashCode(IEqualityComparer comp)
    {
        FindFlowsOptions tupledArg = this;
        if (tupledArg is null)
        {
            return 0;
        }
        else
        {
            Int32 num = 0;
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Int32>>(comp, this.Limit) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IProgress<ProgressInfo>>(comp, this.Progress) + ((num << 6) + (num >> 2)));
            num = -1640531527 + ((Int32)this.Direction + ((num << 6) + (num >> 2)));
            // OriginNode is 64-bit, so its low and high 32-bit halves are XORed into one Int32.
            // For example, 4294967298 has low half 2 and high half 1, giving 3.
            num = -1640531527 + (((Int32)this.OriginNode ^ (Int32)(this.OriginNode >> 32)) + ((num << 6) + (num >> 2)));
            return num;
        }
    }

    /// <summary>
    /// Hashes with the F# generic equality comparer, which is passed through to the Progress and
    /// Limit hashes.
    /// </summary>
    public override Int32 GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Progress and Limit are compared with the given comparer, while OriginNode and Direction are
    /// compared directly. A null this equals only a null obj.
    /// </summary>
    public Boolean Equals(FindFlowsOptions obj, IEqualityComparer comp)
    {
        FindFlowsOptions tupledArg = this;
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
                if (this.OriginNode == obj.OriginNode)
                {
                    if (this.Direction == obj.Direction)
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IProgress<ProgressInfo>>(comp, this.Progress, obj.Progress))
                        {
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Int32>>(comp, this.Limit, obj.Limit);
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
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// Any obj that is not a FindFlowsOptions, null included, is unequal. Otherwise it defers to
    /// the typed overload with the same comparer.
    /// </summary>
    public Boolean Equals(System.Object obj, IEqualityComparer comp)
    {
        var that = this;
        if (obj is FindFlowsOptions)
        {
            var tupledArg = (FindFlowsOptions)obj;
            return that.Equals(tupledArg, comp);
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Keeps the same field order and null rules as the comparer overload, but Progress and Limit
    /// go through F# generic equality instead of a supplied comparer.
    /// </summary>
    public Boolean Equals(FindFlowsOptions obj)
    {
        FindFlowsOptions tupledArg = this;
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
                if (this.OriginNode == obj.OriginNode)
                {
                    if (this.Direction == obj.Direction)
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IProgress<ProgressInfo>>(this.Progress, obj.Progress))
                        {
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Int32>>(this.Limit, obj.Limit);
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
                else
                {
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// Non-FindFlowsOptions values and null return false before the typed Equals runs.
    /// </summary>
    public override Boolean Equals(System.Object obj)
    {
        if (obj is FindFlowsOptions)
        {
            var tupledArg = (FindFlowsOptions)obj;
            return this.Equals(tupledArg);
        }
        else
        {
            return false;
        }
    }
}
