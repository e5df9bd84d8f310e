/*
 * Orders diagnostics and workspace-status records field by field. Each comparer returns the first
 * nonzero field result, so earlier fields outrank later ones. The plain variants use the F#
 * generic comparer. In the comparer-taking variants, the passed IComparer reaches only the nested
 * option and list fields. Two of the comparers also take an earlier result n and return it
 * unchanged when it is nonzero. Sections holds the fixed diagnostics section names, and
 * SnapshotBuiltInFilter wraps a snapshot's built-in check as an F# function over object
 * descriptors.
 */
using System.Collections;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Services.ModelContextProtocol.Data;
using Vallavan.Services.ModelContextProtocol.Resources;
using Vallavan.Services.ModelContextProtocol.Tools;
using Vallavan.Syntax;
using ObjectDescriptor = Vallavan.Syntax.ObjectDescriptor;

namespace ReloadWorkspaceTasks;

#nullable enable

internal static class DiagnosticsComparers
{
    /// <summary>
    /// An F# list in display order: "errors" first, then "unresolved-references". buildSummary
    /// stores it as the summary's section names, and the summary comparers compare these lists
    /// after the scalar fields.
    /// </summary>
    internal static readonly FSharpList<string> Sections =
        FSharpList<string>.Cons(
            "errors",
            FSharpList<string>.Cons(
                "unresolved-references",
                FSharpList<string>.Empty
            )
        );

    /// <summary>
    /// Compares the built-in count, then the unresolved count, then the issues flag, then the
    /// section names. For example, built-in counts of 3 and 5 give a negative result at once, and
    /// the later fields are never read.
    /// </summary>
    internal static int CompareSummaryInfo(
        DiagnosticsSummaryInfo @this,
        DiagnosticsSummaryInfo obj,
        Unit unitVar)
    {
        int result = @this.builtInObjectCount.CompareTo(obj.builtInObjectCount);
        if (result != 0)
        {
            return result;
        }

        result = @this.unresolvedReferenceCount.CompareTo(obj.unresolvedReferenceCount);
        if (result != 0)
        {
            return result;
        }

        // bool.CompareTo puts false before true, so a summary without issues sorts first on this
        // field.
        result = @this.hasDiagnosticIssues.CompareTo(obj.hasDiagnosticIssues);
        if (result != 0)
        {
            return result;
        }

        return @this.sectionNames.CompareTo(obj.sectionNames, LanguagePrimitives.GenericComparer);
    }

    internal static int CompareSummaryInfoWithComparer(
        IComparer comp,
        DiagnosticsSummaryInfo @this,
        DiagnosticsSummaryInfo objTemp,
        int n,
        Unit unitVar
    )
    {
        // A nonzero n from an earlier comparison is returned as is; zero n falls
        // through to the field comparisons.
        if (n != 0)
        {
            return n;
        }

        int result = @this.builtInObjectCount.CompareTo(objTemp.builtInObjectCount);
        if (result != 0)
        {
            return result;
        }

        result = @this.unresolvedReferenceCount.CompareTo(objTemp.unresolvedReferenceCount);
        if (result != 0)
        {
            return result;
        }

        result = @this.hasDiagnosticIssues.CompareTo(objTemp.hasDiagnosticIssues);
        if (result != 0)
        {
            return result;
        }

        return @this.sectionNames.CompareTo(objTemp.sectionNames, comp);
    }

    /// <summary>
    /// Delegates to the comparer-taking overload with the F# generic comparer, so both overloads
    /// share one field order.
    /// </summary>
    internal static int CompareDiagnosticEntry(
        DiagnosticEntry @this,
        DiagnosticEntry obj,
        Unit unitVar)
    {
        return CompareDiagnosticEntryWithComparer(LanguagePrimitives.GenericComparer, @this, obj, unitVar);
    }

    /// <summary>
    /// Order is object type, id, name, exception type, exception message. String fields compare
    /// ordinally, so "Page" sorts before "page" because 'P' has the lower code. Only the optional
    /// id goes through comp.
    /// </summary>
    internal static int CompareDiagnosticEntryWithComparer(
        IComparer comp,
        DiagnosticEntry @this,
        DiagnosticEntry objTemp,
        Unit unitVar)
    {
        int result = string.CompareOrdinal(@this.objectType, objTemp.objectType);
        if (result != 0)
        {
            return result;
        }

        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(
            comp,
            @this.objectId,
            objTemp.objectId
        );
        if (result != 0)
        {
            return result;
        }

        result = string.CompareOrdinal(@this.objectName, objTemp.objectName);
        if (result != 0)
        {
            return result;
        }

        result = string.CompareOrdinal(@this.exceptionType, objTemp.exceptionType);
        if (result != 0)
        {
            return result;
        }

        return string.CompareOrdinal(@this.exceptionMessage, objTemp.exceptionMessage);
    }
}

internal static class WorkspaceSymbolsStatusComparers
{
    internal static int CompareStatusInfo(
        WorkspaceSymbolsStatusInfo @this,
        WorkspaceSymbolsStatusInfo obj,
        Unit unitVar)
    {
        return CompareStatusInfoWithComparer(LanguagePrimitives.GenericComparer, @this, obj, unitVar);
    }

    internal static int CompareStatusInfoWithComparer(
        IComparer comp,
        WorkspaceSymbolsStatusInfo @this,
        WorkspaceSymbolsStatusInfo objTemp,
        Unit unitVar)
    {
        // Readiness states compare by their underlying enum integers rather than their names, so
        // reordering the enum members changes this ordering.
        int result = ((int)@this.readinessState).CompareTo((int)objTemp.readinessState);
        if (result != 0)
        {
            return result;
        }

        result = string.CompareOrdinal(@this.statusMessage, objTemp.statusMessage);
        if (result != 0)
        {
            return result;
        }

        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(
            comp,
            @this.errorDetail,
            objTemp.errorDetail
        );
        if (result != 0)
        {
            return result;
        }

        // false sorts before true, so a status with no reload running orders first when all
        // earlier fields tie.
        result = @this.reloadActive.CompareTo(objTemp.reloadActive);
        if (result != 0)
        {
            return result;
        }

        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(
            comp,
            @this.lastFailure,
            objTemp.lastFailure
        );
    }
}

internal static class WorkspaceInfoComparers
{
    /// <summary>
    /// Unlike the summary pair, here the plain overload takes n. Its last field uses the generic
    /// comparer, never a caller's.
    /// </summary>
    internal static int CompareWorkspaceInfo(
        WorkspaceInfo @this,
        WorkspaceInfo obj,
        int n,
        Unit unitVar)
    {
        // As in the summary comparer, a nonzero n short-circuits; the fields then compare in the
        // comparer-taking overload's order.
        if (n != 0)
        {
            return n;
        }

        int result = @this.objectTotal.CompareTo(obj.objectTotal);
        if (result != 0)
        {
            return result;
        }

        result = @this.parsedTotal.CompareTo(obj.parsedTotal);
        if (result != 0)
        {
            return result;
        }

        result = @this.builtInTotal.CompareTo(obj.builtInTotal);
        if (result != 0)
        {
            return result;
        }

        // DateTime.Compare looks only at ticks and ignores Kind, so a UTC time and a local time
        // with equal ticks compare as equal.
        result = System.DateTime.Compare(@this.snapshotTime, obj.snapshotTime);
        if (result != 0)
        {
            return result;
        }

        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<WorkspaceLoadSettings>>(
            LanguagePrimitives.GenericComparer,
            @this.loadSettingsValue,
            obj.loadSettingsValue
        );
    }

    internal static int CompareWorkspaceInfoWithComparer(
        IComparer comp,
        WorkspaceInfo @this,
        WorkspaceInfo objTemp,
        Unit unitVar)
    {
        int result = @this.objectTotal.CompareTo(objTemp.objectTotal);
        if (result != 0)
        {
            return result;
        }

        result = @this.parsedTotal.CompareTo(objTemp.parsedTotal);
        if (result != 0)
        {
            return result;
        }

        result = @this.builtInTotal.CompareTo(objTemp.builtInTotal);
        if (result != 0)
        {
            return result;
        }

        result = System.DateTime.Compare(@this.snapshotTime, objTemp.snapshotTime);
        if (result != 0)
        {
            return result;
        }

        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<WorkspaceLoadSettings>>(
            comp,
            @this.loadSettingsValue,
            objTemp.loadSettingsValue
        );
    }

    /// <summary>
    /// An F# function object that closes over one snapshot. Each Invoke asks that snapshot whether
    /// the descriptor's reference is built in, so this object can be passed wherever F# code
    /// expects ObjectDescriptor -&gt; bool.
    /// </summary>
    [System.Serializable]
    internal sealed class SnapshotBuiltInFilter : FSharpFunc<ObjectDescriptor, bool>
    {
        public WorkspaceSnapshot snapshot;

        [System.Diagnostics.DebuggerNonUserCode]
        internal SnapshotBuiltInFilter(WorkspaceSnapshot snapshot)
        {
            this.snapshot = snapshot;
        }

        public override bool Invoke(ObjectDescriptor d)
        {
            return this.snapshot.IsBuiltIn(d.Reference);
        }
    }
}
