namespace Vallavan.Workspace;

using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

/// <summary>
/// Information required to map Version Control System commits to Module.
/// </summary>
/// <param name="repositoryUrl">
/// VCS repository URL.
/// </param>
/// <param name="commit">
/// Hash of the commit in the repository to either: HEAD or a detached commit. Shallow clones are required.
/// </param>
[method: DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ModuleCommit))]
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ModuleCommit(FSharpOption<Uri> repositoryUrl, FSharpOption<string> commit) :
    IEquatable<ModuleCommit>,
    IStructuralEquatable
{
    /// <summary>
    /// Backing field assigned once from the primary constructor. No member of this class writes it
    /// afterwards.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<Uri> repoUri = repositoryUrl;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<string> commitRef = commit;

    /// <summary>
    /// VCS repository URL.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpOption<Uri> RepositoryUrl
    {
        [DebuggerNonUserCode]
        get => repoUri;
    }

    /// <summary>
    /// Hash of the commit in the repository to either: HEAD or a detached commit. Shallow clones are required.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpOption<string> Commit
    {
        [DebuggerNonUserCode]
        get => commitRef;
    }

    /// <summary />
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ModuleCommit, string>, Unit, string, string, ModuleCommit>("%+A")).Invoke(this);
    /// <summary />
    public int GetHashCode(IEqualityComparer comp)
    {
        // A null instance hashes to 0, which matches Equals treating two nulls as equal.
        if (this is not null)
        {
            int num = 0;
            // Commit is hashed first and RepositoryUrl last, each round mixing the running value
            // with shifts and the constant -1640531527. Reordering the fields changes every hash,
            // so stored or persisted hashes would no longer match.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, Commit) + ((num <<6 ) + (num >>2)));
            return (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, RepositoryUrl) + ((num <<6 ) + (num >>2)))) | 0;
        }
        return 0;
    }
    /// <summary />
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    /// <summary />
    public bool Equals(ModuleCommit obj, IEqualityComparer comp)
    {
        if (this is not null)
        {
            if (obj is not null)
            {
                // RepositoryUrl is compared before Commit and the && stops at the first
                // difference. None compares equal only to None.
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, RepositoryUrl, obj.RepositoryUrl) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, Commit, obj.Commit);
            }
            return false;
        }
        // A null receiver is equal only to a null argument.
        return obj is null;
    }
    /// <summary />
    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is ModuleCommit obj2
        && Equals(obj2, comp);
    /// <summary />
    public bool Equals(ModuleCommit obj)
    {
        if (this is not null)
        {
            if (obj is not null)
            {
                // Uses F# ER equality semantics rather than a passed comparer. This is the path
                // taken by IEquatable and by Equals(object).
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(RepositoryUrl, obj.RepositoryUrl) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(Commit, obj.Commit);
            }
            return false;
        }
        return obj is null;
    }
    /// <summary />
    public sealed override bool Equals(object obj) =>
        obj is ModuleCommit obj2
        && Equals(obj2);
}
