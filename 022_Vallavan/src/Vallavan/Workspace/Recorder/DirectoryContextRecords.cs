/*
 * Three immutable generic records. For equality, ordering and hashing, each builds a Tuple of its
 * fields in declared order and hands it to F#'s generic comparison intrinsics. Each field is
 * compared with the comparer given, or with the default generic one.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

// Record shapes carried by the cases of Vallavan.Workspace.Recorder.DirectoryContext (F# anonymous
// records: type parameters follow the field names in alphabetical order).

/// <summary>{| IsAppJsonContext; Path; Settings |}</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class DirectoryItem<TIsAppJsonContext, TPath, TSettings> : IEquatable<DirectoryItem<TIsAppJsonContext, TPath, TSettings>>, IStructuralEquatable, IComparable, IStructuralComparable
{
    /// <summary>
    /// The backing fields are readonly, so an instance never changes after construction and its
    /// hash stays stable.
    /// </summary>
    internal readonly TIsAppJsonContext isAppJsonContext;
    internal readonly TPath path;
    internal readonly TSettings settings;

    public DirectoryItem(TIsAppJsonContext IsAppJsonContext, TPath Path, TSettings Settings)
    {
        isAppJsonContext = IsAppJsonContext;
        path = Path;
        settings = Settings;
    }

    public TIsAppJsonContext IsAppJsonContext => isAppJsonContext;
    public TPath Path => path;
    public TSettings Settings => settings;

    /// <summary>
    /// A new Tuple is allocated on each access, so every compare, equality check or hash allocates.
    /// </summary>
    private Tuple<TIsAppJsonContext, TPath, TSettings> Fields => Tuple.Create(isAppJsonContext, path, settings);
    /// <summary>
    /// Fields are compared left to right, and the first difference decides. For example, (true,
    /// "a", s) against (true, "b", s) ties on the flag, so "a" before "b" makes the result
    /// negative. The cast throws if obj is another type.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, Fields, ((DirectoryItem<TIsAppJsonContext, TPath, TSettings>)obj).Fields);
    public int CompareTo(object obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);
    /// <summary>
    /// Another type, or null, fails the pattern and gives false before any field is compared.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is DirectoryItem<TIsAppJsonContext, TPath, TSettings> o && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, Fields, o.Fields);
    /// <summary>
    /// The ER comparer treats a float NaN field as equal to itself, so Equals stays reflexive.
    /// </summary>
    public bool Equals(DirectoryItem<TIsAppJsonContext, TPath, TSettings> obj) => Equals(obj, LanguagePrimitives.GenericEqualityERComparer);
    public override bool Equals(object obj) => Equals(obj, LanguagePrimitives.GenericEqualityERComparer);
    public int GetHashCode(IEqualityComparer comp) => LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, Fields);
    /// <summary>
    /// Uses the same field tuple as Equals, so equal instances give equal hashes.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
}

/// <summary>{| IsAppJsonContext; Settings; Workspace |}</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ScanOptions<TIsAppJsonContext, TSettings, TWorkspace> : IEquatable<ScanOptions<TIsAppJsonContext, TSettings, TWorkspace>>, IStructuralEquatable, IComparable, IStructuralComparable
{
    /// <summary>
    /// Same scheme as DirectoryItem, here with the fields IsAppJsonContext, Settings and Workspace.
    /// </summary>
    internal readonly TIsAppJsonContext isAppJsonContext;
    internal readonly TSettings settings;
    internal readonly TWorkspace workspace;

    public ScanOptions(TIsAppJsonContext IsAppJsonContext, TSettings Settings, TWorkspace Workspace)
    {
        isAppJsonContext = IsAppJsonContext;
        settings = Settings;
        workspace = Workspace;
    }

    public TIsAppJsonContext IsAppJsonContext => isAppJsonContext;
    public TSettings Settings => settings;
    public TWorkspace Workspace => workspace;

    private Tuple<TIsAppJsonContext, TSettings, TWorkspace> Fields => Tuple.Create(isAppJsonContext, settings, workspace);
    /// <summary>
    /// The IsAppJsonContext field decides first, then Settings, then Workspace.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, Fields, ((ScanOptions<TIsAppJsonContext, TSettings, TWorkspace>)obj).Fields);
    public int CompareTo(object obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);
    public bool Equals(object obj, IEqualityComparer comp) => obj is ScanOptions<TIsAppJsonContext, TSettings, TWorkspace> o && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, Fields, o.Fields);
    public bool Equals(ScanOptions<TIsAppJsonContext, TSettings, TWorkspace> obj) => Equals(obj, LanguagePrimitives.GenericEqualityERComparer);
    public override bool Equals(object obj) => Equals(obj, LanguagePrimitives.GenericEqualityERComparer);
    public int GetHashCode(IEqualityComparer comp) => LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, Fields);
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
}

/// <summary>{| Parent; Settings |}</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ContextSettingsPair<TParent, TSettings> : IEquatable<ContextSettingsPair<TParent, TSettings>>, IStructuralEquatable, IComparable, IStructuralComparable
{
    /// <summary>
    /// A two-field record in the same pattern. Parent is compared before Settings.
    /// </summary>
    internal readonly TParent parent;
    internal readonly TSettings settings;

    public ContextSettingsPair(TParent Parent, TSettings Settings)
    {
        parent = Parent;
        settings = Settings;
    }

    public TParent Parent => parent;
    public TSettings Settings => settings;

    private Tuple<TParent, TSettings> Fields => Tuple.Create(parent, settings);
    /// <summary>
    /// The order comes from Parent alone unless the Parent values compare equal; only then does
    /// Settings decide.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, Fields, ((ContextSettingsPair<TParent, TSettings>)obj).Fields);
    public int CompareTo(object obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);
    public bool Equals(object obj, IEqualityComparer comp) => obj is ContextSettingsPair<TParent, TSettings> o && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, Fields, o.Fields);
    public bool Equals(ContextSettingsPair<TParent, TSettings> obj) => Equals(obj, LanguagePrimitives.GenericEqualityERComparer);
    public override bool Equals(object obj) => Equals(obj, LanguagePrimitives.GenericEqualityERComparer);
    public int GetHashCode(IEqualityComparer comp) => LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, Fields);
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
}
