/*
 * Holds an immutable pair of an object symbol id and a dispatch NodeLabel. Equality, hashing and
 * ordering all look at just these two fields, so instances can act as keys in sets, maps and
 * sorted collections. Ordering goes by symbol id first, then by the label's integer value.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace Vallavan.Graph;

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class DispatchProceduralAnalysisResult : IEquatable<DispatchProceduralAnalysisResult>, IStructuralEquatable, IComparable<DispatchProceduralAnalysisResult>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int objectSymbolId;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal NodeLabel dispatchLabel;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public int ObjectSymbol => objectSymbolId;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public NodeLabel DispatchType => dispatchLabel;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DispatchProceduralAnalysisResult))]
    public DispatchProceduralAnalysisResult(int objectSymbol, NodeLabel dispatchType)
    {
        objectSymbolId = objectSymbol;
        dispatchLabel = dispatchType;
    }

    public override string ToString()
    {
        var format = new PrintfFormat<FSharpFunc<DispatchProceduralAnalysisResult, string>, Unit, string, string, DispatchProceduralAnalysisResult>("%+A");
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DispatchProceduralAnalysisResult, string>>(format).Invoke(this);
    }

    /// <summary>
    /// Orders by symbol id first and by label only on a tie. For example, (3, label value 5)
    /// against (3, label value 2) gives 0 on the ids, so the result comes from 5 compared to 2 and
    /// is positive. A null argument sorts below every instance.
    /// </summary>
    public int CompareTo(DispatchProceduralAnalysisResult obj)
    {
        if (obj == null)
            return 1;

        int result = objectSymbolId.CompareTo(obj.objectSymbolId);
        if (result != 0)
            return result;

        return ((int)dispatchLabel).CompareTo((int)obj.dispatchLabel);
    }

    /// <summary>
    /// A null argument casts to null and returns 1, while an object of another type makes the cast
    /// throw InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((DispatchProceduralAnalysisResult)obj);

    /// <summary>
    /// The comparer argument is ignored, so comparison is still by the two fields.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((DispatchProceduralAnalysisResult)obj);

    /// <summary>
    /// Folds the label, then the symbol id, into a running hash with the named constant and shifts,
    /// and unchecked lets the sums wrap on overflow. Starting from 0, the first step is just the
    /// constant plus the label value, so label value 1 gives -1640531526. Equal instances share
    /// both fields, so they always hash alike.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        const int goldenRatio = -1640531527;
        unchecked
        {
            int hash = 0;
            hash = goldenRatio + ((int)dispatchLabel + ((hash << 6) + (hash >> 2)));
            hash = goldenRatio + (objectSymbolId + ((hash << 6) + (hash >> 2)));
            return hash;
        }
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The comparer is ignored here as well.
    /// </summary>
    public bool Equals(DispatchProceduralAnalysisResult obj, IEqualityComparer comp) => Equals(obj);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is DispatchProceduralAnalysisResult other && Equals(other, comp);

    public bool Equals(DispatchProceduralAnalysisResult obj)
    {
        if (obj == null)
            return false;
        return objectSymbolId == obj.objectSymbolId && dispatchLabel == obj.dispatchLabel;
    }

    public override bool Equals(object obj) =>
        obj is DispatchProceduralAnalysisResult other && Equals(other);
}
