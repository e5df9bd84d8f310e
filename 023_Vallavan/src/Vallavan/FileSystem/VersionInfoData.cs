/*
 * VersionInfoData gives the payload records value semantics. Each subclass exposes its constructor
 * values through Fields, and the base class compares, equates and hashes those arrays element by
 * element with the F# generic comparers. The order of the values in Fields sets the comparison
 * priority.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

/// <summary>
/// Common equality, hashing and ordering of the VersionInfo payload records. Fields compare in
/// name order, as F# anonymous records do.
/// </summary>
[Serializable]
public abstract class VersionInfoData : IEquatable<VersionInfoData>, IStructuralEquatable, IComparable, IStructuralComparable
{
    /// <summary>
    /// Each subclass returns a new array of its constructor values in the order they compare.
    /// Reordering the values changes how records sort.
    /// </summary>
    internal abstract object[] Fields { get; }

    public int CompareTo(object obj, IComparer comp)
    {
        // Null sorts below every record, so this method returns 1 for it. Any other type that is
        // not a VersionInfoData throws ArgumentException.
        if (obj is not VersionInfoData other) return obj is null ? 1 : throw new ArgumentException("Object is not of the same type.", nameof(obj));
        object[] a = Fields, b = other.Fields;
        for (int i = 0; i < a.Length; i++)
        {
            // The first unequal field decides the order. For example, two CommitData values with
            // the same Author are ordered by Committer.
            int c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<object>(comp, a[i], b[i]);
            if (c != 0) return c;
        }
        return 0;
    }

    /// <summary>
    /// Without a comparer, comparison falls back to F#'s GenericComparer.
    /// </summary>
    public int CompareTo(object obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public bool Equals(object obj, IEqualityComparer comp)
    {
        // The runtime types must match exactly, so records of different classes are never equal
        // even when their values match. Null also returns false.
        if (obj is not VersionInfoData other || other.GetType() != GetType()) return false;
        object[] a = Fields, b = other.Fields;
        for (int i = 0; i < a.Length; i++)
            if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<object>(comp, a[i], b[i])) return false;
        return true;
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int h = 0;
        // Each step mixes the running hash with shifted copies of itself before adding the next
        // field, so field order changes the result. With no fields the hash is 0. With one field
        // hashing to 5, h = -1640531527 + (5 + 0) = -1640531522.
        foreach (object f in Fields)
            h = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<object>(comp, f) + ((h << 6) + (h >> 2)));
        return h;
    }

    /// <summary>
    /// All three overloads use F#'s GenericEqualityComparer. Equals and GetHashCode therefore agree
    /// with the comparer-taking overloads above.
    /// </summary>
    public bool Equals(VersionInfoData obj) => Equals(obj, LanguagePrimitives.GenericEqualityComparer);
    public override bool Equals(object obj) => Equals(obj, LanguagePrimitives.GenericEqualityComparer);
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
}

/// <summary>A branch: canonical name, friendly name and the name of its remote.</summary>
[Serializable]
public sealed class BranchData<TCanonicalName, TFriendlyName, TRemoteName>(TCanonicalName canonicalName, TFriendlyName friendlyName, TRemoteName remoteName) : VersionInfoData
{
    public TCanonicalName CanonicalName => canonicalName;
    public TFriendlyName FriendlyName => friendlyName;
    public TRemoteName RemoteName => remoteName;
    /// <summary>
    /// These values stay in name order (canonicalName, friendlyName, remoteName), as the class
    /// summary requires.
    /// </summary>
    internal override object[] Fields => [canonicalName, friendlyName, remoteName];
}

/// <summary>A work tree: whether it is locked, why, and its name.</summary>
[Serializable]
public sealed class WorkTreeData<TIsLocked, TLockReason, TName>(TIsLocked isLocked, TLockReason lockReason, TName name) : VersionInfoData
{
    public TIsLocked IsLocked => isLocked;
    public TLockReason LockReason => lockReason;
    public TName Name => name;
    internal override object[] Fields => [isLocked, lockReason, name];
}

/// <summary>A stash and its message.</summary>
[Serializable]
public sealed class StashData<TMessage>(TMessage message) : VersionInfoData
{
    public TMessage Message => message;
    internal override object[] Fields => [message];
}

/// <summary>A commit: author, committer, id and messages.</summary>
[Serializable]
public sealed class CommitData<TAuthor, TCommitter, TId, TMessage, TMessageShort>(TAuthor author, TCommitter committer, TId id, TMessage message, TMessageShort messageShort) : VersionInfoData
{
    public TAuthor Author => author;
    public TCommitter Committer => committer;
    public TId Id => id;
    public TMessage Message => message;
    public TMessageShort MessageShort => messageShort;
    /// <summary>
    /// Author decides the order first, then committer, id, message and messageShort in turn.
    /// </summary>
    internal override object[] Fields => [author, committer, id, message, messageShort];
}

/// <summary>A tree and its id.</summary>
[Serializable]
public sealed class TreeData<TId>(TId id) : VersionInfoData
{
    public TId Id => id;
    /// <summary>
    /// A single-field record compares, equates and hashes by that one value alone.
    /// </summary>
    internal override object[] Fields => [id];
}

/// <summary>A tree entry that is a file: mode, name, path and target type.</summary>
[Serializable]
public sealed class FileData<TMode, TName, TPath, TTargetType>(TMode mode, TName name, TPath path, TTargetType targetType) : VersionInfoData
{
    public TMode Mode => mode;
    public TName Name => name;
    public TPath Path => path;
    public TTargetType TargetType => targetType;
    internal override object[] Fields => [mode, name, path, targetType];
}

/// <summary>Any other tree entry and its mode.</summary>
[Serializable]
public sealed class OtherTreeData<TMode>(TMode mode) : VersionInfoData
{
    public TMode Mode => mode;
    internal override object[] Fields => [mode];
}
