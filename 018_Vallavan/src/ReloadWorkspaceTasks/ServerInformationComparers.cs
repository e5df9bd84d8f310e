/*
 * Implements ordering, equality and hashing for ServerInformation as static helpers that take the
 * record as @this. The name-field comparers check company, product, version and serverVersion
 * ordinally. On a tie they hand off to the timestamp comparers, which continue with gitSha,
 * schemaVersion, publisherHash, buildDateTimeUtc and workspaceSnapshotTimestamp, giving one
 * lexicographic order over nine fields. Both equality methods check the same nine fields, and the
 * hash folds them in reverse order.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Services.ModelContextProtocol.Resources;

namespace ReloadWorkspaceTasks;

internal static class ServerInformationComparers
{
    /// <summary>
    /// The first nonzero result decides, so a field matters only when all earlier ones tie. obj is
    /// dereferenced without a null check, so it must be non-null here.
    /// </summary>
    internal static int CompareWithTimestamps(ServerInformation @this, ServerInformation obj, Unit unitVar)
    {
        int result = string.CompareOrdinal(@this.gitSha, obj.gitSha);
        if (result != 0) return result;
        result = @this.schemaVersion.CompareTo(obj.schemaVersion);
        if (result != 0) return result;
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
            LanguagePrimitives.GenericComparer, @this.publisherHash, obj.publisherHash);
        if (result != 0) return result;
        result = DateTime.Compare(@this.buildDateTimeUtc, obj.buildDateTimeUtc);
        if (result != 0) return result;
        return DateTime.Compare(@this.workspaceSnapshotTimestamp, obj.workspaceSnapshotTimestamp);
    }

    /// <summary>
    /// A null obj yields 1, so any record ranks above null. Ordinal comparison goes by character
    /// code: version "1.10" against "1.9" is negative because '1' (49) is below '9' (57), so this
    /// is not numeric version order.
    /// </summary>
    internal static int CompareByNameFields(ServerInformation @this, ServerInformation obj, Unit unitVar)
    {
        if (obj is null) return 1;
        int result = string.CompareOrdinal(@this.company, obj.company);
        if (result != 0) return result;
        result = string.CompareOrdinal(@this.product, obj.product);
        if (result != 0) return result;
        result = string.CompareOrdinal(@this.version, obj.version);
        if (result != 0) return result;
        result = string.CompareOrdinal(@this.serverVersion, obj.serverVersion);
        if (result != 0) return result;
        return CompareWithTimestamps(@this, obj, null);
    }

    /// <summary>
    /// Same field order as CompareWithTimestamps, but publisherHash is compared with the caller's
    /// comp instead of the default GenericComparer.
    /// </summary>
    internal static int CompareWithComparer(IComparer comp, ServerInformation @this, ServerInformation objTemp, Unit unitVar)
    {
        int result = string.CompareOrdinal(@this.gitSha, objTemp.gitSha);
        if (result != 0) return result;
        result = @this.schemaVersion.CompareTo(objTemp.schemaVersion);
        if (result != 0) return result;
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
            comp, @this.publisherHash, objTemp.publisherHash);
        if (result != 0) return result;
        result = DateTime.Compare(@this.buildDateTimeUtc, objTemp.buildDateTimeUtc);
        if (result != 0) return result;
        return DateTime.Compare(@this.workspaceSnapshotTimestamp, objTemp.workspaceSnapshotTimestamp);
    }

    /// <summary>
    /// obj is the boxed argument tested for null (returning 1), while objTemp is the typed record
    /// whose fields are compared.
    /// </summary>
    internal static int CompareBoxedWithComparer(IComparer comp, ServerInformation @this, object obj, ServerInformation objTemp, Unit unitVar)
    {
        if ((ServerInformation)obj is null) return 1;
        int result = string.CompareOrdinal(@this.company, objTemp.company);
        if (result != 0) return result;
        result = string.CompareOrdinal(@this.product, objTemp.product);
        if (result != 0) return result;
        result = string.CompareOrdinal(@this.version, objTemp.version);
        if (result != 0) return result;
        result = string.CompareOrdinal(@this.serverVersion, objTemp.serverVersion);
        if (result != 0) return result;
        return CompareWithComparer(comp, @this, objTemp, null);
    }

    /// <summary>
    /// Starts at 0 and folds in each field from workspaceSnapshotTimestamp to company, with null
    /// strings adding 0. Strings use GetHashCode rather than comp, which agrees with the ordinal
    /// string.Equals in the equality methods.
    /// </summary>
    internal static int HashWithComparer(IEqualityComparer comp, ServerInformation @this, Unit unitVar)
    {
        int hash = 0;
        hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.workspaceSnapshotTimestamp));
        hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.buildDateTimeUtc));
        hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.publisherHash));
        hash = CombineHash(hash, @this.schemaVersion);
        hash = CombineHash(hash, @this.gitSha?.GetHashCode() ?? 0);
        hash = CombineHash(hash, @this.serverVersion?.GetHashCode() ?? 0);
        hash = CombineHash(hash, @this.version?.GetHashCode() ?? 0);
        hash = CombineHash(hash, @this.product?.GetHashCode() ?? 0);
        hash = CombineHash(hash, @this.company?.GetHashCode() ?? 0);
        return hash;
    }

    /// <summary>
    /// Shifts and adds the running hash before adding the value, so field order changes the result.
    /// With hash 0 the shifts vanish, so value 5 gives -1640531527 + 5 = -1640531522.
    /// </summary>
    private static int CombineHash(int hash, int value) =>
        -1640531527 + (value + ((hash << 6) + (hash >> 2)));

    /// <summary>
    /// obj must be non-null, and only publisherHash goes through comp.
    /// </summary>
    internal static bool EqualsWithComparer(ServerInformation @this, ServerInformation obj, IEqualityComparer comp, Unit unitVar) =>
        string.Equals(@this.company, obj.company)
        && string.Equals(@this.product, obj.product)
        && string.Equals(@this.version, obj.version)
        && string.Equals(@this.serverVersion, obj.serverVersion)
        && string.Equals(@this.gitSha, obj.gitSha)
        && @this.schemaVersion == obj.schemaVersion
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.publisherHash, obj.publisherHash)
        && DateTime.Equals(@this.buildDateTimeUtc, obj.buildDateTimeUtc)
        && DateTime.Equals(@this.workspaceSnapshotTimestamp, obj.workspaceSnapshotTimestamp);

    /// <summary>
    /// Returns false for a null obj, and compares publisherHash with F# ER generic equality rather
    /// than a passed comparer.
    /// </summary>
    internal static bool EqualsByValue(ServerInformation @this, ServerInformation obj, Unit unitVar) =>
        obj is not null
        && string.Equals(@this.company, obj.company)
        && string.Equals(@this.product, obj.product)
        && string.Equals(@this.version, obj.version)
        && string.Equals(@this.serverVersion, obj.serverVersion)
        && string.Equals(@this.gitSha, obj.gitSha)
        && @this.schemaVersion == obj.schemaVersion
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.publisherHash, obj.publisherHash)
        && DateTime.Equals(@this.buildDateTimeUtc, obj.buildDateTimeUtc)
        && DateTime.Equals(@this.workspaceSnapshotTimestamp, obj.workspaceSnapshotTimestamp);
}
