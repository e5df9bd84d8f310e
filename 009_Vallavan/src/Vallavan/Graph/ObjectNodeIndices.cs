/*
 * Holds four int-keyed frozen maps in one immutable record. Two map an int to a single long, and
 * two map an int to an F# list, one of TableRelation values and one of longs. No field changes
 * after the constructor and there are no update helpers, so a different set of indexes needs a new
 * instance. Equality and hashing are structural over all four fields, so instances can be compared
 * as values.
 */
using System.Collections.Frozen;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;

namespace Vallavan.Graph;

[System.Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ObjectNodeIndices : System.IEquatable<ObjectNodeIndices>, System.Collections.IStructuralEquatable
{
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal FrozenDictionary<int, long> identifierIndex;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal FrozenDictionary<int, long> declarationIndex;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal FrozenDictionary<int, FSharpList<TableRelation>> tableRelationIndex;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal FrozenDictionary<int, FSharpList<long>> flowExpressionIndex;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FrozenDictionary<int, long> IdentifierIndex
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.identifierIndex;
        }
    }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FrozenDictionary<int, long> DeclarationIndex
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.declarationIndex;
        }
    }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FrozenDictionary<int, FSharpList<TableRelation>> TableRelationIndex
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.tableRelationIndex;
        }
    }
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FrozenDictionary<int, FSharpList<long>> FlowExpressionIndex
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.flowExpressionIndex;
        }
    }
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(global::Vallavan.Graph.ObjectNodeIndices))]
    public ObjectNodeIndices(FrozenDictionary<int, long> identifierIndex, FrozenDictionary<int, long> declarationIndex, FrozenDictionary<int, FSharpList<TableRelation>> tableRelationIndex, FrozenDictionary<int, FSharpList<long>> flowExpressionIndex)
    {
        this.identifierIndex = identifierIndex;
        this.declarationIndex = declarationIndex;
        this.tableRelationIndex = tableRelationIndex;
        this.flowExpressionIndex = flowExpressionIndex;
    }
    public override string ToString()
    {
        // The %+A pattern prints each field by name along with its contents, so the output grows
        // with every list and map.
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ObjectNodeIndices, string>, Unit, string, string, ObjectNodeIndices>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Combines the field hashes from last to first, from flowExpressionIndex through
    /// identifierIndex. Each step adds a constant, the field hash, and the running value mixed by a
    /// left shift of 6 and a right shift of 2. With num starting at 0, the first step is just the
    /// constant plus the flowExpressionIndex hash.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
        if (this != null)
        {
            int num = 0;
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FrozenDictionary<int, FSharpList<long>>>(comp, this.flowExpressionIndex) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FrozenDictionary<int, FSharpList<TableRelation>>>(comp, this.tableRelationIndex) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FrozenDictionary<int, long>>(comp, this.declarationIndex) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FrozenDictionary<int, long>>(comp, this.identifierIndex) + ((num << 6) + (num >> 2)));
            return num;
        }
        return 0;
    }
    public sealed override int GetHashCode()
    {
        // Delegates to the comparer overload with F#'s generic equality comparer, so both hashing
        // paths agree.
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Checks identifierIndex, declarationIndex, tableRelationIndex and then flowExpressionIndex,
    /// each with the given comparer, and returns false at the first difference. This is the reverse
    /// of the hashing order, which does not matter because both cover all four fields.
    /// </summary>
    public bool Equals(ObjectNodeIndices obj, System.Collections.IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FrozenDictionary<int, long>>(comp, this.identifierIndex, obj.identifierIndex))
                {
                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FrozenDictionary<int, long>>(comp, this.declarationIndex, obj.declarationIndex))
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FrozenDictionary<int, FSharpList<TableRelation>>>(comp, this.tableRelationIndex, obj.tableRelationIndex))
                        {
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FrozenDictionary<int, FSharpList<long>>>(comp, this.flowExpressionIndex, obj.flowExpressionIndex);
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }
        return !(obj != null);
    }
    /// <summary>
    /// Any argument that is not an ObjectNodeIndices, including null, fails the as cast and gives
    /// false.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
        ObjectNodeIndices objectNodeIndices;
        if ((objectNodeIndices = obj as ObjectNodeIndices) != null)
        {
            return this.Equals(objectNodeIndices, comp);
        }
        return false;
    }
    /// <summary>
    /// Uses the same order and early exit as the comparer overload, but compares with F#'s generic
    /// equality and no supplied comparer.
    /// </summary>
    public bool Equals(ObjectNodeIndices obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FrozenDictionary<int, long>>(this.identifierIndex, obj.identifierIndex))
                {
                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FrozenDictionary<int, long>>(this.declarationIndex, obj.declarationIndex))
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FrozenDictionary<int, FSharpList<TableRelation>>>(this.tableRelationIndex, obj.tableRelationIndex))
                        {
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FrozenDictionary<int, FSharpList<long>>>(this.flowExpressionIndex, obj.flowExpressionIndex);
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }
        return !(obj != null);
    }
    /// <summary>
    /// Forwards to the typed Equals when the cast succeeds and returns false otherwise.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        ObjectNodeIndices objectNodeIndices;
        if ((objectNodeIndices = obj as ObjectNodeIndices) != null)
        {
            return this.Equals(objectNodeIndices);
        }
        return false;
    }
}
