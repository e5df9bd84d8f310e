/*
 * Holds an input count and an output count as an immutable record with value equality and
 * ordering. Ordering compares InputCount first and looks at OutputCount only on a tie. Equality
 * needs both counts to match, and the hash mixes both. The equality and hash overloads that take
 * an IEqualityComparer pass each count through that comparer.
 */
namespace Vallavan.Workspace;

using System;
using System.Diagnostics.CodeAnalysis;

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

using Vallavan.FileSystem;
using Vallavan.Syntax;

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class QueueInfo : IEquatable<QueueInfo>, System.Collections.IStructuralEquatable, IComparable<QueueInfo>, IComparable, System.Collections.IStructuralComparable
{
    internal int inputTotal;
    internal int outputTotal;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public int InputCount
        => inputTotal;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public int OutputCount
        => outputTotal;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(QueueInfo))]
    public QueueInfo(int inputCount, int outputCount)
    {
        inputTotal = inputCount;
        outputTotal = outputCount;
    }

    public override string ToString()
        => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<QueueInfo, string>, Unit, string, string, QueueInfo>("%+A")).Invoke(this);

    /// <summary>
    /// For example, (2, 9) against (3, 0) gives -1 from the input counts alone, while (2, 9)
    /// against (2, 4) ties there and returns 1 from the output counts. A null argument sorts before
    /// any instance.
    /// </summary>
    public int CompareTo(QueueInfo obj)
    {
        if (this == null)
            return obj == null ? 0 : -1;
        else if (obj == null)
            return 1;
        else
        {
            int num = this.InputCount.CompareTo(obj.InputCount);
            return num != 0 ? num : this.OutputCount.CompareTo(obj.OutputCount);
        }
    }

    /// <summary>
    /// A non-null argument that is not a QueueInfo makes the cast throw InvalidCastException.
    /// </summary>
    public int CompareTo(object obj)
        => CompareTo((QueueInfo)obj);

    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
        QueueInfo queueInfo = (QueueInfo)obj;
        if (this == null)
            return obj != null ? -1 : 0;
        else if (obj == null)
            return 1;
        else
        {
            if (queueInfo != null)
            {
                int num = this.InputCount.CompareTo(queueInfo.InputCount);
                if (num != 0)
                    return num;
                return this.OutputCount.CompareTo(queueInfo.OutputCount);
            }
            return 1;
        }
    }

    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
        if (this == null)
            return 0;
        // Starts at zero and folds in OutputCount and then InputCount. Each step adds the count's
        // hash, the running value shifted left 6 and right 2, and a fixed constant. Unchecked lets
        // the sum wrap instead of throwing on overflow.
        var hashCode = 0; unchecked {
            var hash = hashCode;
            hash = (int)comp.GetHashCode(this.OutputCount) + (hash << 6) + (hash >> 2) - 1640531527; hashCode = hash;
            hash = (int)comp.GetHashCode(this.InputCount) + (hash << 6) + (hash >> 2) - 1640531527; hashCode = hash;
        }

        return hashCode;
    }

    /// <summary>
    /// Uses the generic equality comparer, so instances that Equals treats as equal get the same
    /// hash.
    /// </summary>
    public sealed override int GetHashCode()
        => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(QueueInfo obj, System.Collections.IEqualityComparer comp)
        => this == null ? obj == null : obj != null && comp.Equals(this.InputCount, obj.InputCount) && comp.Equals(this.OutputCount, obj.OutputCount);

    /// <summary>
    /// An object of another type becomes null through the as cast, so it compares unequal to this
    /// instance.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        => this.Equals(obj as QueueInfo, comp);

    public bool Equals(QueueInfo obj)
        => this == null ? obj == null : obj != null && this.InputCount == obj.InputCount && this.OutputCount == obj.OutputCount;

    public sealed override bool Equals(object obj)
        => this.Equals(obj as QueueInfo);
}
