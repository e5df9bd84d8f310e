/*
 * Bundles six lookup tables into one immutable record that is passed around during building. Each
 * table is fixed at construction and only read back through the getters. The With methods are the
 * update path: each returns a new context that reuses five of the current references and swaps in
 * one, so an earlier context is never altered and can be kept alongside later ones. Empty is the
 * usual starting value. Equality and hashing treat two contexts as the same only when all six
 * fields match, so contexts can be compared or used as keys.
 */
using System.Collections.Frozen;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Syntax;

namespace Vallavan.Graph;

[System.Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class BuildContext : System.IEquatable<BuildContext>, System.Collections.IStructuralEquatable
{
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal FrozenDictionary<System.Guid, long> moduleIndex;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal FrozenDictionary<int, long> objectIndex;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal DispatchIndex dispatchIndex;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal FrozenDictionary<TypeId, long> typeIndex;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal FrozenDictionary<int, FrozenDictionary<string, long>> dotNetIndex;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal FSharpOption<WorkspaceSymbolIndex> symbolIndex;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FrozenDictionary<System.Guid, long> ModuleIndex
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.moduleIndex;
        }
    }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FrozenDictionary<int, long> ObjectIndex
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.objectIndex;
        }
    }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public DispatchIndex DispatchIndex
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.dispatchIndex;
        }
    }
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FrozenDictionary<TypeId, long> TypeIndex
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.typeIndex;
        }
    }
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FrozenDictionary<int, FrozenDictionary<string, long>> DotNetIndex
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.dotNetIndex;
        }
    }
    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public FSharpOption<WorkspaceSymbolIndex> SymbolIndex
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.symbolIndex;
        }
    }
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(global::Vallavan.Graph.BuildContext))]
    public BuildContext(FrozenDictionary<System.Guid, long> moduleIndex, FrozenDictionary<int, long> objectIndex, DispatchIndex dispatchIndex, FrozenDictionary<TypeId, long> typeIndex, FrozenDictionary<int, FrozenDictionary<string, long>> dotNetIndex, FSharpOption<WorkspaceSymbolIndex> symbolIndex)
    {
        this.moduleIndex = moduleIndex;
        this.objectIndex = objectIndex;
        this.dispatchIndex = dispatchIndex;
        this.typeIndex = typeIndex;
        this.dotNetIndex = dotNetIndex;
        this.symbolIndex = symbolIndex;
    }
    public override string ToString()
    {
        // Formats with the F# %+A pattern, which prints the record with its field names, so the
        // output grows with the size of every dictionary.
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<BuildContext, string>, Unit, string, string, BuildContext>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Folds the six field hashes into one int in the reverse of the declared order, starting from
    /// symbolIndex and ending with moduleIndex. Each step adds a fixed constant, the field hash and
    /// the previous value shifted left by 6 plus shifted right by 2. With num at 0, the first step
    /// reduces to the constant plus the symbolIndex hash, since both shifts of 0 give 0.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
        if (this != null)
        {
            int num = 0;
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<WorkspaceSymbolIndex>>(comp, this.symbolIndex) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FrozenDictionary<int, FrozenDictionary<string, long>>>(comp, this.dotNetIndex) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FrozenDictionary<TypeId, long>>(comp, this.typeIndex) + ((num << 6) + (num >> 2)));
            num = -1640531527 + ((this.dispatchIndex.GetHashCode(comp)) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FrozenDictionary<int, long>>(comp, this.objectIndex) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FrozenDictionary<System.Guid, long>>(comp, this.moduleIndex) + ((num << 6) + (num >> 2)));
            return num;
        }
        return 0;
    }
    public sealed override int GetHashCode()
    {
        // Uses F#'s generic equality comparer, so the result is consistent with the comparer-free
        // Equals overload.
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Compares fields in declared order with the supplied comparer and stops at the first
    /// mismatch. A differing moduleIndex returns false without touching the later maps, which may
    /// be larger.
    /// </summary>
    public bool Equals(BuildContext obj, System.Collections.IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FrozenDictionary<System.Guid, long>>(comp, this.moduleIndex, obj.moduleIndex))
                {
                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FrozenDictionary<int, long>>(comp, this.objectIndex, obj.objectIndex))
                    {
                        DispatchIndex left = this.dispatchIndex;
                        DispatchIndex right = obj.dispatchIndex;
                        if (left.Equals(right, comp))
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FrozenDictionary<TypeId, long>>(comp, this.typeIndex, obj.typeIndex))
                            {
                                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FrozenDictionary<int, FrozenDictionary<string, long>>>(comp, this.dotNetIndex, obj.dotNetIndex))
                                {
                                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<WorkspaceSymbolIndex>>(comp, this.symbolIndex, obj.symbolIndex);
                                }
                                return false;
                            }
                            return false;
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
    /// The as cast yields null both for a null argument and for any other type, and both cases
    /// return false.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
        BuildContext buildContext;
        if ((buildContext = obj as BuildContext) != null)
        {
            return this.Equals(buildContext, comp);
        }
        return false;
    }
    /// <summary>
    /// True when the object, type and .NET indexes all have zero entries. The module index,
    /// dispatch index and symbol index are not consulted, so a context with two module entries and
    /// nothing else still counts as empty.
    /// </summary>
    public bool IsEmpty
    {
        get
        {
            if (this.objectIndex.Count == 0 && this.typeIndex.Count == 0)
            {
                return this.dotNetIndex.Count == 0;
            }
            return false;
        }
    }
    /// <summary>
    /// Builds a fresh instance on every read, with every dictionary empty, DispatchIndex.Empty and
    /// no symbol index. Because equality is structural, two reads still compare equal.
    /// </summary>
    public static global::Vallavan.Graph.BuildContext Empty
    {
        get
        {
            return new global::Vallavan.Graph.BuildContext(FrozenDictionary<System.Guid, long>.Empty, FrozenDictionary<int, long>.Empty, DispatchIndex.Empty, FrozenDictionary<TypeId, long>.Empty, FrozenDictionary<int, FrozenDictionary<string, long>>.Empty, null);
        }
    }
    /// <summary>
    /// Each With method keeps the other five field references, replaces one, and returns a new
    /// context. The receiver stays unchanged, so callers must use the returned value.
    /// </summary>
    public BuildContext WithTypeIndex(FrozenDictionary<TypeId, long> typeIndex)
    {
        return new global::Vallavan.Graph.BuildContext(this.moduleIndex, this.objectIndex, this.dispatchIndex, typeIndex, this.dotNetIndex, this.symbolIndex);
    }
    public BuildContext WithDotNetIndex(FrozenDictionary<int, FrozenDictionary<string, long>> dotNetIndex)
    {
        return new global::Vallavan.Graph.BuildContext(this.moduleIndex, this.objectIndex, this.dispatchIndex, this.typeIndex, dotNetIndex, this.symbolIndex);
    }
    public BuildContext WithObjectIndex(FrozenDictionary<int, long> objectIndex)
    {
        return new global::Vallavan.Graph.BuildContext(this.moduleIndex, objectIndex, this.dispatchIndex, this.typeIndex, this.dotNetIndex, this.symbolIndex);
    }
    public BuildContext WithModuleIndex(FrozenDictionary<System.Guid, long> moduleIndex)
    {
        return new global::Vallavan.Graph.BuildContext(moduleIndex, this.objectIndex, this.dispatchIndex, this.typeIndex, this.dotNetIndex, this.symbolIndex);
    }
    public BuildContext WithDispatchIndex(DispatchIndex dispatchIndex)
    {
        return new global::Vallavan.Graph.BuildContext(this.moduleIndex, this.objectIndex, dispatchIndex, this.typeIndex, this.dotNetIndex, this.symbolIndex);
    }
    /// <summary>
    /// Takes a plain WorkspaceSymbolIndex and wraps it in Some. It can set or replace the symbol
    /// index but cannot clear it back to None.
    /// </summary>
    public BuildContext WithSymbolIndex(WorkspaceSymbolIndex symbolIndex)
    {
        return new global::Vallavan.Graph.BuildContext(this.moduleIndex, this.objectIndex, this.dispatchIndex, this.typeIndex, this.dotNetIndex, FSharpOption<WorkspaceSymbolIndex>.Some(symbolIndex));
    }
    /// <summary>
    /// Uses the same field order and early exit as the comparer overload. However, each dictionary
    /// and the option use F#'s generic equality without a caller-supplied comparer, and
    /// dispatchIndex uses its parameterless Equals.
    /// </summary>
    public bool Equals(BuildContext obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FrozenDictionary<System.Guid, long>>(this.moduleIndex, obj.moduleIndex))
                {
                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FrozenDictionary<int, long>>(this.objectIndex, obj.objectIndex))
                    {
                        DispatchIndex right = this.dispatchIndex;
                        if (right.Equals(obj.dispatchIndex))
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FrozenDictionary<TypeId, long>>(this.typeIndex, obj.typeIndex))
                            {
                                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FrozenDictionary<int, FrozenDictionary<string, long>>>(this.dotNetIndex, obj.dotNetIndex))
                                {
                                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<WorkspaceSymbolIndex>>(this.symbolIndex, obj.symbolIndex);
                                }
                                return false;
                            }
                            return false;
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
    /// Routes any BuildContext argument to the typed Equals. Null or any other type gives false.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        BuildContext buildContext;
        if ((buildContext = obj as BuildContext) != null)
        {
            return this.Equals(buildContext);
        }
        return false;
    }
}
