/*
 * Holds the frozen lookups and failure maps that one translation run produces. RunAsync builds it
 * once at the end from the module and object node lookups, per-object declaration and usage
 * lookups, the commit method node, the dispatch index, and the exceptions kept per object in the
 * syntax and name-resolution stages. Equality and hashing are structural and handed to a shared
 * comparer, after a reference check.
 */
using System;
using System.Collections;
using System.Collections.Frozen;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Graph;

/// <summary>
/// The node-id lookups built by one translation of a workspace, with the per-object failures of
/// its two stages.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class WorkspaceCodeGraphIndex : IEquatable<WorkspaceCodeGraphIndex>, IStructuralEquatable
{
    /// <summary>
    /// Module id to module node; empty for a C/AL index, which has no modules.
    /// </summary>
    internal FrozenDictionary<Guid, long> moduleIndex;
    internal FrozenDictionary<int, long> objectIndex;
    /// <summary>
    /// Object node back to object symbol, built as objectIndex with keys and values swapped, so
    /// each object must have its own node.
    /// </summary>
    internal FrozenDictionary<long, int> reverseObjectIndex;
    internal FrozenDictionary<TypeId, long> typeIndex;
    internal FrozenDictionary<int, FrozenDictionary<string, long>> dotNetIndex;
    internal FrozenDictionary<TypeId, FrozenDictionary<string, long>> builtInFunctionIndex;
    /// <summary>
    /// By object symbol, the usage nodes of its code keyed by the start index of the used name.
    /// </summary>
    internal FrozenDictionary<int, FrozenDictionary<int, long>> identifierIndices;
    /// <summary>
    /// By object symbol, its procedure and trigger nodes keyed by the start index of their name,
    /// the local key that name resolution matches calls against.
    /// </summary>
    internal FrozenDictionary<int, FrozenDictionary<int, long>> declarationIndices;
    internal DispatchIndex dispatchIndex;
    /// <summary>
    /// Keyed by object symbol, one exception for each object that failed in the syntax stage.
    /// </summary>
    internal FrozenDictionary<int, Exception> syntaxTranslationErrors;
    internal FrozenDictionary<int, Exception> nameResolutionTranslationErrors;

    public WorkspaceCodeGraphIndex(
        FrozenDictionary<Guid, long> moduleIndex,
        FrozenDictionary<int, long> objectIndex,
        FrozenDictionary<long, int> reverseObjectIndex,
        FrozenDictionary<TypeId, long> typeIndex,
        FrozenDictionary<int, FrozenDictionary<string, long>> dotNetIndex,
        FrozenDictionary<TypeId, FrozenDictionary<string, long>> builtInFunctionIndex,
        FrozenDictionary<int, FrozenDictionary<int, long>> identifierIndices,
        FrozenDictionary<int, FrozenDictionary<int, long>> declarationIndices,
        DispatchIndex dispatchIndex,
        FrozenDictionary<int, Exception> syntaxTranslationErrors,
        FrozenDictionary<int, Exception> nameResolutionTranslationErrors)
    {
        this.moduleIndex = moduleIndex;
        this.objectIndex = objectIndex;
        this.reverseObjectIndex = reverseObjectIndex;
        this.typeIndex = typeIndex;
        this.dotNetIndex = dotNetIndex;
        this.builtInFunctionIndex = builtInFunctionIndex;
        this.identifierIndices = identifierIndices;
        this.declarationIndices = declarationIndices;
        this.dispatchIndex = dispatchIndex;
        this.syntaxTranslationErrors = syntaxTranslationErrors;
        this.nameResolutionTranslationErrors = nameResolutionTranslationErrors;
    }

    public FrozenDictionary<int, Exception> SyntaxTranslationErrors => syntaxTranslationErrors;

    public FrozenDictionary<int, Exception> NameResolutionTranslationErrors => nameResolutionTranslationErrors;

    /// <summary>
    /// Null gives false; the same instance is equal without comparing any lookup.
    /// </summary>
    public bool Equals(WorkspaceCodeGraphIndex obj) =>
        obj != null && (ReferenceEquals(this, obj) || Support.WorkspaceIndexComparer.IndexesEqual(this, obj, null));

    /// <summary>
    /// An argument of any other type casts to null and so compares unequal.
    /// </summary>
    public override bool Equals(object obj) => Equals(obj as WorkspaceCodeGraphIndex);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is WorkspaceCodeGraphIndex other && Support.WorkspaceIndexComparer.IndexesEqualWithComparer(this, other, comp, null);

    public int GetHashCode(IEqualityComparer comp) => Support.WorkspaceIndexComparer.ComputeHashCode(comp, this, null);

    /// <summary>
    /// Hashes through the F# generic equality comparer, the same path the comparer-taking overload
    /// uses.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
}
