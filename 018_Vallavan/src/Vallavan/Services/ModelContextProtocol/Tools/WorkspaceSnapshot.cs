/*
 * Bundles a workspace symbol index with an optional object index store into an immutable value
 * that is compared and hashed by both fields. It also answers whether an object reference is a
 * built-in virtual table. Both fields are set only by the constructor and read through getter-only
 * properties. IsBuiltIn reports false whenever the store is absent. Otherwise it hands the symbol
 * index, the reference's type and the reference itself to
 * ReloadWorkspaceMcpData.isBuiltInVirtualTable.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Syntax;
namespace Vallavan.Services.ModelContextProtocol.Tools;
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class WorkspaceSnapshot : IEquatable<WorkspaceSnapshot>, System.Collections.IStructuralEquatable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal WorkspaceSymbolIndex symbols;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<ObjectIndexStore> store;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public WorkspaceSymbolIndex Symbols
    {
        [DebuggerNonUserCode] get => symbols;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpOption<ObjectIndexStore> Store
    {
        [DebuggerNonUserCode] get => store;
    }

    [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicProperties |
        DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceSnapshot))]
    public WorkspaceSnapshot(WorkspaceSymbolIndex symbols, FSharpOption<ObjectIndexStore> store)
    {
        this.symbols = symbols;
        this.store = store;
    }

    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<WorkspaceSnapshot, string>, Unit, string, string, WorkspaceSnapshot>("%+A"))
            .Invoke(this);
    }

    /// <summary>
    /// Mixes store first and then symbols into one accumulator. Starting from 0, the first step
    /// yields -1640531527 plus the store's hash. The second step adds -1640531527, the symbols
    /// hash, and that first value shifted left by 6 plus shifted right by 2. Swapping the two steps
    /// would change the resulting hashes.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
        if (this != null)
        {
            var num = 0;
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, store) +
                                 ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, symbols) +
                                 ((num << 6) + (num >> 2)));
            return num;
        }

        return 0;
    }

    public sealed override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Symbols are compared first, and store only when the symbols match; a null argument gives
    /// false.
    /// </summary>
    public bool Equals(WorkspaceSnapshot obj, System.Collections.IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, symbols, obj.symbols))
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, store, obj.store);

                return false;
            }

            return false;
        }

        return !(obj != null);
    }

    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
        if (obj is WorkspaceSnapshot other) return Equals(other, comp);
        return false;
    }

    public bool IsBuiltIn(ObjectReference reference)
    {
        if (store == null)
            return false;

        return ReloadWorkspaceMcpData.isBuiltInVirtualTable(symbols, reference.Type, reference);
    }

    /// <summary>
    /// Keeps the same field order as the comparer overload but uses generic equality with no
    /// supplied comparer; Equals(object) routes here.
    /// </summary>
    public bool Equals(WorkspaceSnapshot obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(symbols, obj.symbols))
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(store, obj.store);

                return false;
            }

            return false;
        }

        return !(obj != null);
    }

    public sealed override bool Equals(object obj)
    {
        if (obj is WorkspaceSnapshot other) return Equals(other);

        return false;
    }
}
