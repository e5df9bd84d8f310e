/*
 * Supplies structural comparison, equality and hashing for the VersionInfo union, ordering for
 * FileInfo records, and two character predicates for path handling. Each VersionInfo routine
 * switches on the receiver's Tag. Payload-free cases (tags 0 and 8 to 11) decide at once. Cases 1
 * to 7 cast both operands to the matching case class and hand their item payloads to the F#
 * LanguagePrimitives.HashCompare intrinsics. The FileInfo comparers walk the record's fields in a
 * fixed order and return the first nonzero result. Parameterless variants use
 * LanguagePrimitives.GenericComparer, while the With variants pass the caller's comparer to every
 * field comparison.
 */
namespace FileSystemHelpers { using System;
using System.Collections;
using Microsoft.FSharp.Core;
/// <summary>
/// Static helpers that hold the bodies of the union's and record's comparison members; they keep no
/// state of their own between calls.
/// </summary>
internal static class VersionInfoComparers
{
    internal static int CompareVersionInfo(Vallavan.FileSystem.VersionInfo @this, Vallavan.FileSystem.VersionInfo obj, Unit unitVar0)
    {
        switch (@this.Tag)
        {
            // A case without a payload compares equal to any same-tag value, so the result is 0
            // without reading obj.
            case 0:
            case 8:
            case 9:
            case 10:
            case 11:
                return 0;
            // Cases 1 to 7 all follow one pattern: cast both sides to the case class, then compare
            // the item fields. Only the payload type differs from case to case.
            case 1:
                {
                    Vallavan.FileSystem.VersionInfo.Branch obj2 = (Vallavan.FileSystem.VersionInfo.Branch)@this;
                    Vallavan.FileSystem.VersionInfo.Branch branch = (Vallavan.FileSystem.VersionInfo.Branch)obj;
                    // The sign comes entirely from F# generic comparison of the two BranchData
                    // payloads under GenericComparer.
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<BranchData<string, string, string>>(LanguagePrimitives.GenericComparer, obj2.item, branch.item);
                }

            case 2:
                {
                    Vallavan.FileSystem.VersionInfo.WorkTreee obj3 = (Vallavan.FileSystem.VersionInfo.WorkTreee)@this;
                    Vallavan.FileSystem.VersionInfo.WorkTreee workTreee = (Vallavan.FileSystem.VersionInfo.WorkTreee)obj;
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<WorkTreeData<bool, string, string>>(LanguagePrimitives.GenericComparer, obj3.item, workTreee.item);
                }

            case 3:
                {
                    Vallavan.FileSystem.VersionInfo.Stash obj4 = (Vallavan.FileSystem.VersionInfo.Stash)@this;
                    Vallavan.FileSystem.VersionInfo.Stash stash = (Vallavan.FileSystem.VersionInfo.Stash)obj;
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<StashData<string>>(LanguagePrimitives.GenericComparer, obj4.item, stash.item);
                }

            case 4:
                {
                    Vallavan.FileSystem.VersionInfo.Commit obj5 = (Vallavan.FileSystem.VersionInfo.Commit)@this;
                    Vallavan.FileSystem.VersionInfo.Commit commit = (Vallavan.FileSystem.VersionInfo.Commit)obj;
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<CommitData<Vallavan.FileSystem.VersionSignature, Vallavan.FileSystem.VersionSignature, string, string, string>>(LanguagePrimitives.GenericComparer, obj5.item, commit.item);
                }

            case 5:
                {
                    Vallavan.FileSystem.VersionInfo.Tree obj6 = (Vallavan.FileSystem.VersionInfo.Tree)@this;
                    Vallavan.FileSystem.VersionInfo.Tree tree = (Vallavan.FileSystem.VersionInfo.Tree)obj;
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<TreeData<string>>(LanguagePrimitives.GenericComparer, obj6.item, tree.item);
                }

            case 6:
                {
                    Vallavan.FileSystem.VersionInfo.File obj7 = (Vallavan.FileSystem.VersionInfo.File)@this;
                    Vallavan.FileSystem.VersionInfo.File file = (Vallavan.FileSystem.VersionInfo.File)obj;
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FileData<string, string, string, string>>(LanguagePrimitives.GenericComparer, obj7.item, file.item);
                }

            case 7:
                {
                    Vallavan.FileSystem.VersionInfo.OtherTreeEntry obj8 = (Vallavan.FileSystem.VersionInfo.OtherTreeEntry)@this;
                    Vallavan.FileSystem.VersionInfo.OtherTreeEntry otherTreeEntry = (Vallavan.FileSystem.VersionInfo.OtherTreeEntry)obj;
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<OtherTreeData<string>>(LanguagePrimitives.GenericComparer, obj8.item, otherTreeEntry.item);
                }
        }
        // Reached only for a Tag outside 0 to 11, where the two values are treated as equal.
        return 0;
    }

    /// <summary>
    /// Same dispatch and same-case precondition as CompareVersionInfo, except that every payload
    /// comparison uses comp. A structural comparison started elsewhere therefore keeps its comparer
    /// across nested payloads.
    /// </summary>
    internal static int CompareVersionInfoWith(IComparer comp, Vallavan.FileSystem.VersionInfo @this, Vallavan.FileSystem.VersionInfo objTemp, Unit unitVar0)
    {
        switch (@this.Tag)
        {
            case 0:
            case 8:
            case 9:
            case 10:
            case 11:
                // As above, payload-free cases return 0 without looking at objTemp.
                return 0;
            case 1:
                {
                    Vallavan.FileSystem.VersionInfo.Branch obj = (Vallavan.FileSystem.VersionInfo.Branch)@this;
                    Vallavan.FileSystem.VersionInfo.Branch branch = (Vallavan.FileSystem.VersionInfo.Branch)objTemp;
                    // comp is passed straight into the payload comparison rather than
                    // GenericComparer; cases 2 to 7 below do the same.
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<BranchData<string, string, string>>(comp, obj.item, branch.item);
                }

            case 2:
                {
                    Vallavan.FileSystem.VersionInfo.WorkTreee obj2 = (Vallavan.FileSystem.VersionInfo.WorkTreee)@this;
                    Vallavan.FileSystem.VersionInfo.WorkTreee workTreee = (Vallavan.FileSystem.VersionInfo.WorkTreee)objTemp;
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<WorkTreeData<bool, string, string>>(comp, obj2.item, workTreee.item);
                }

            case 3:
                {
                    Vallavan.FileSystem.VersionInfo.Stash obj3 = (Vallavan.FileSystem.VersionInfo.Stash)@this;
                    Vallavan.FileSystem.VersionInfo.Stash stash = (Vallavan.FileSystem.VersionInfo.Stash)objTemp;
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<StashData<string>>(comp, obj3.item, stash.item);
                }

            case 4:
                {
                    Vallavan.FileSystem.VersionInfo.Commit obj4 = (Vallavan.FileSystem.VersionInfo.Commit)@this;
                    Vallavan.FileSystem.VersionInfo.Commit commit = (Vallavan.FileSystem.VersionInfo.Commit)objTemp;
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<CommitData<Vallavan.FileSystem.VersionSignature, Vallavan.FileSystem.VersionSignature, string, string, string>>(comp, obj4.item, commit.item);
                }

            case 5:
                {
                    Vallavan.FileSystem.VersionInfo.Tree obj5 = (Vallavan.FileSystem.VersionInfo.Tree)@this;
                    Vallavan.FileSystem.VersionInfo.Tree tree = (Vallavan.FileSystem.VersionInfo.Tree)objTemp;
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<TreeData<string>>(comp, obj5.item, tree.item);
                }

            case 6:
                {
                    Vallavan.FileSystem.VersionInfo.File obj6 = (Vallavan.FileSystem.VersionInfo.File)@this;
                    Vallavan.FileSystem.VersionInfo.File file = (Vallavan.FileSystem.VersionInfo.File)objTemp;
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FileData<string, string, string, string>>(comp, obj6.item, file.item);
                }

            case 7:
                {
                    Vallavan.FileSystem.VersionInfo.OtherTreeEntry obj7 = (Vallavan.FileSystem.VersionInfo.OtherTreeEntry)@this;
                    Vallavan.FileSystem.VersionInfo.OtherTreeEntry otherTreeEntry = (Vallavan.FileSystem.VersionInfo.OtherTreeEntry)objTemp;
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<OtherTreeData<string>>(comp, obj7.item, otherTreeEntry.item);
                }
        }
        return 0;
    }

    /// <summary>
    /// Hashes a VersionInfo with comp. Payload-free cases hash to their tag number, while cases 1
    /// to 7 add a per-case offset and a fixed constant to the payload's hash.
    /// </summary>
    internal static int GetVersionInfoHashCode(IEqualityComparer comp, Vallavan.FileSystem.VersionInfo @this, Unit unitVar0)
    {
        // num carries the case number into the mixing formula; every payload case reassigns it
        // before use.
        int num = 0;
        switch (@this.Tag)
        {
            case 0:
            case 8:
            case 9:
            case 10:
            case 11:
                // The hash here is just _tag, for example 8 for tag 8, so the five payload-free
                // cases get five distinct hashes.
                return @this._tag;
            case 1:
                {
                    Vallavan.FileSystem.VersionInfo.Branch branch = (Vallavan.FileSystem.VersionInfo.Branch)@this;
                    num = 1;
                    // Fixed additive constant of the mixing step; the same value is used for all
                    // seven payload cases.
                    int num2 = -1640531527;
                    int num3 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<BranchData<string, string, string>>(comp, branch.item);
                    // Worked example for case 1: num << 6 is 64 and num >> 2 is 0, so the result
                    // is -1640531527 + h + 64, where h is the payload hash. Overflow in this sum
                    // wraps in C#'s default unchecked context.
                    return num2 + (num3 + (num << 6) + (num >> 2));
                }

            case 2:
                {
                    Vallavan.FileSystem.VersionInfo.WorkTreee workTreee = (Vallavan.FileSystem.VersionInfo.WorkTreee)@this;
                    num = 2;
                    int num4 = -1640531527;
                    int num5 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<WorkTreeData<bool, string, string>>(comp, workTreee.item);
                    return num4 + (num5 + (num << 6) + (num >> 2));
                }

            case 3:
                {
                    Vallavan.FileSystem.VersionInfo.Stash stash = (Vallavan.FileSystem.VersionInfo.Stash)@this;
                    num = 3;
                    int num6 = -1640531527;
                    int num7 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<StashData<string>>(comp, stash.item);
                    return num6 + (num7 + (num << 6) + (num >> 2));
                }

            case 4:
                {
                    Vallavan.FileSystem.VersionInfo.Commit commit = (Vallavan.FileSystem.VersionInfo.Commit)@this;
                    // For case 4, 4 << 6 is 256 and 4 >> 2 is 1, so 257 is added to the payload
                    // hash before the constant.
                    num = 4;
                    int num8 = -1640531527;
                    int num9 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<CommitData<Vallavan.FileSystem.VersionSignature, Vallavan.FileSystem.VersionSignature, string, string, string>>(comp, commit.item);
                    return num8 + (num9 + (num << 6) + (num >> 2));
                }

            case 5:
                {
                    Vallavan.FileSystem.VersionInfo.Tree tree = (Vallavan.FileSystem.VersionInfo.Tree)@this;
                    num = 5;
                    int num10 = -1640531527;
                    int num11 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<TreeData<string>>(comp, tree.item);
                    return num10 + (num11 + (num << 6) + (num >> 2));
                }

            case 6:
                {
                    Vallavan.FileSystem.VersionInfo.File file = (Vallavan.FileSystem.VersionInfo.File)@this;
                    num = 6;
                    int num12 = -1640531527;
                    int num13 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FileData<string, string, string, string>>(comp, file.item);
                    return num12 + (num13 + (num << 6) + (num >> 2));
                }

            case 7:
                {
                    Vallavan.FileSystem.VersionInfo.OtherTreeEntry otherTreeEntry = (Vallavan.FileSystem.VersionInfo.OtherTreeEntry)@this;
                    // Case 7 adds 7 << 6 = 448 plus 7 >> 2 = 1, giving 449. Cases 1 to 7 thus add
                    // offsets of 64, 128, 192, 257, 321, 385 and 449 respectively.
                    num = 7;
                    int num14 = -1640531527;
                    int num15 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<OtherTreeData<string>>(comp, otherTreeEntry.item);
                    return num14 + (num15 + (num << 6) + (num >> 2));
                }
        }
        // Tags outside 0 to 11 fall back to the tag number as the hash.
        return @this._tag;
    }

    internal static bool EqualsVersionInfoWith(Vallavan.FileSystem.VersionInfo @this, Vallavan.FileSystem.VersionInfo obj, IEqualityComparer comp, Unit unitVar0)
    {
        switch (@this.Tag)
        {
            case 0:
            case 8:
            case 9:
            case 10:
            case 11:
                // Payload-free cases are equal whenever the tags match.
                return true;
            case 1:
                {
                    Vallavan.FileSystem.VersionInfo.Branch obj2 = (Vallavan.FileSystem.VersionInfo.Branch)@this;
                    Vallavan.FileSystem.VersionInfo.Branch branch = (Vallavan.FileSystem.VersionInfo.Branch)obj;
                    // Equality of the BranchData payloads is decided by the F# intrinsic with
                    // comp; the six other payload cases repeat this with their own payload types.
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<BranchData<string, string, string>>(comp, obj2.item, branch.item);
                }

            case 2:
                {
                    Vallavan.FileSystem.VersionInfo.WorkTreee obj3 = (Vallavan.FileSystem.VersionInfo.WorkTreee)@this;
                    Vallavan.FileSystem.VersionInfo.WorkTreee workTreee = (Vallavan.FileSystem.VersionInfo.WorkTreee)obj;
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<WorkTreeData<bool, string, string>>(comp, obj3.item, workTreee.item);
                }

            case 3:
                {
                    Vallavan.FileSystem.VersionInfo.Stash obj4 = (Vallavan.FileSystem.VersionInfo.Stash)@this;
                    Vallavan.FileSystem.VersionInfo.Stash stash = (Vallavan.FileSystem.VersionInfo.Stash)obj;
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<StashData<string>>(comp, obj4.item, stash.item);
                }

            case 4:
                {
                    Vallavan.FileSystem.VersionInfo.Commit obj5 = (Vallavan.FileSystem.VersionInfo.Commit)@this;
                    Vallavan.FileSystem.VersionInfo.Commit commit = (Vallavan.FileSystem.VersionInfo.Commit)obj;
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<CommitData<Vallavan.FileSystem.VersionSignature, Vallavan.FileSystem.VersionSignature, string, string, string>>(comp, obj5.item, commit.item);
                }

            case 5:
                {
                    Vallavan.FileSystem.VersionInfo.Tree obj6 = (Vallavan.FileSystem.VersionInfo.Tree)@this;
                    Vallavan.FileSystem.VersionInfo.Tree tree = (Vallavan.FileSystem.VersionInfo.Tree)obj;
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<TreeData<string>>(comp, obj6.item, tree.item);
                }

            case 6:
                {
                    Vallavan.FileSystem.VersionInfo.File obj7 = (Vallavan.FileSystem.VersionInfo.File)@this;
                    Vallavan.FileSystem.VersionInfo.File file = (Vallavan.FileSystem.VersionInfo.File)obj;
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FileData<string, string, string, string>>(comp, obj7.item, file.item);
                }

            case 7:
                {
                    Vallavan.FileSystem.VersionInfo.OtherTreeEntry obj8 = (Vallavan.FileSystem.VersionInfo.OtherTreeEntry)@this;
                    Vallavan.FileSystem.VersionInfo.OtherTreeEntry otherTreeEntry = (Vallavan.FileSystem.VersionInfo.OtherTreeEntry)obj;
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<OtherTreeData<string>>(comp, obj8.item, otherTreeEntry.item);
                }
        }
        // Unknown tags count as equal.
        return true;
    }

    /// <summary>
    /// Orders two FileInfo records lexicographically by filePath, physicalFilePath, fileLength,
    /// lastWriteTime and then fileVersion, all with the default generic comparer. A later field is
    /// consulted only when every earlier one ties.
    /// </summary>
    internal static int CompareFileInfo(Vallavan.FileSystem.FileInfo @this, Vallavan.FileSystem.FileInfo obj, Unit unitVar0)
    {
        // FilePath supplies its own CompareTo that takes a comparer; its result alone decides
        // unless the paths tie.
        int num = @this.filePath.CompareTo((object)obj.filePath, LanguagePrimitives.GenericComparer);
        // Together the paired < 0 and > 0 checks return any nonzero result; only a tie falls
        // through to the next field.
        if (num < 0)
        {
            return num;
        }
        if (num > 0)
        {
            return num;
        }
        // physicalFilePath is optional. F# generic comparison orders None before any Some, so a
        // record without a physical path sorts first when the logical paths are equal.
        int num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Vallavan.FileSystem.FilePath>>(LanguagePrimitives.GenericComparer, @this.physicalFilePath, obj.physicalFilePath);
        if (num2 < 0)
        {
            return num2;
        }
        if (num2 > 0)
        {
            return num2;
        }
        // Yields -1, 0 or 1 without subtracting the lengths, which could overflow. For lengths 10
        // and 20 it gives 0 - 1 = -1; for 20 and 10 it gives 1 - 0 = 1.
        int num3 = ((@this.fileLength > obj.fileLength) ? 1 : 0) - ((@this.fileLength < obj.fileLength) ? 1 : 0);
        if (num3 < 0)
        {
            return num3;
        }
        if (num3 > 0)
        {
            return num3;
        }
        // DateTimeOffset values order by the instant they denote, so two timestamps with different
        // offsets that name the same moment tie here.
        int num4 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(LanguagePrimitives.GenericComparer, @this.lastWriteTime, obj.lastWriteTime);
        if (num4 < 0)
        {
            return num4;
        }
        if (num4 > 0)
        {
            return num4;
        }
        // Last tie-breaker is the optional fileVersion: None sorts before Some, and two Some
        // values are ordered by VersionInfo's comparison.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Vallavan.FileSystem.VersionInfo>>(LanguagePrimitives.GenericComparer, @this.fileVersion, obj.fileVersion);
    }

    /// <summary>
    /// Same field order and early-return logic as CompareFileInfo, but comp is used for the
    /// FilePath CompareTo call and for every generic field comparison.
    /// </summary>
    internal static int CompareFileInfoWith(IComparer comp, Vallavan.FileSystem.FileInfo @this, Vallavan.FileSystem.FileInfo objTemp, Unit unitVar0)
    {
        // comp replaces LanguagePrimitives.GenericComparer here; the steps that follow mirror
        // CompareFileInfo one for one.
        int num = @this.filePath.CompareTo((object)objTemp.filePath, comp);
        if (num < 0)
        {
            return num;
        }
        if (num > 0)
        {
            return num;
        }
        int num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Vallavan.FileSystem.FilePath>>(comp, @this.physicalFilePath, objTemp.physicalFilePath);
        if (num2 < 0)
        {
            return num2;
        }
        if (num2 > 0)
        {
            return num2;
        }
        // This integer comparison does not consult comp, so fileLength orders the same way under
        // any comparer.
        int num3 = ((@this.fileLength > objTemp.fileLength) ? 1 : 0) - ((@this.fileLength < objTemp.fileLength) ? 1 : 0);
        if (num3 < 0)
        {
            return num3;
        }
        if (num3 > 0)
        {
            return num3;
        }
        int num4 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, @this.lastWriteTime, objTemp.lastWriteTime);
        if (num4 < 0)
        {
            return num4;
        }
        if (num4 > 0)
        {
            return num4;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Vallavan.FileSystem.VersionInfo>>(comp, @this.fileVersion, objTemp.fileVersion);
    }

    /// <summary>
    /// Equality with no comparer argument, using GenericEqualityERIntrinsic, whose
    /// equivalence-relation semantics make NaN equal to NaN. It has the same dispatch and same-case
    /// precondition as EqualsVersionInfoWith.
    /// </summary>
    internal static bool EqualsVersionInfoDefault(Vallavan.FileSystem.VersionInfo @this, Vallavan.FileSystem.VersionInfo obj, Unit unitVar0)
    {
        switch (@this.Tag)
        {
            case 0:
            case 8:
            case 9:
            case 10:
            case 11:
                // Payload-free cases are equal once the tags match.
                return true;
            case 1:
                {
                    Vallavan.FileSystem.VersionInfo.Branch obj2 = (Vallavan.FileSystem.VersionInfo.Branch)@this;
                    Vallavan.FileSystem.VersionInfo.Branch branch = (Vallavan.FileSystem.VersionInfo.Branch)obj;
                    // Each payload case compares its item fields with ER equality; only the
                    // payload type changes between cases 1 and 7.
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<BranchData<string, string, string>>(obj2.item, branch.item);
                }

            case 2:
                {
                    Vallavan.FileSystem.VersionInfo.WorkTreee obj3 = (Vallavan.FileSystem.VersionInfo.WorkTreee)@this;
                    Vallavan.FileSystem.VersionInfo.WorkTreee workTreee = (Vallavan.FileSystem.VersionInfo.WorkTreee)obj;
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<WorkTreeData<bool, string, string>>(obj3.item, workTreee.item);
                }

            case 3:
                {
                    Vallavan.FileSystem.VersionInfo.Stash obj4 = (Vallavan.FileSystem.VersionInfo.Stash)@this;
                    Vallavan.FileSystem.VersionInfo.Stash stash = (Vallavan.FileSystem.VersionInfo.Stash)obj;
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<StashData<string>>(obj4.item, stash.item);
                }

            case 4:
                {
                    Vallavan.FileSystem.VersionInfo.Commit obj5 = (Vallavan.FileSystem.VersionInfo.Commit)@this;
                    Vallavan.FileSystem.VersionInfo.Commit commit = (Vallavan.FileSystem.VersionInfo.Commit)obj;
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<CommitData<Vallavan.FileSystem.VersionSignature, Vallavan.FileSystem.VersionSignature, string, string, string>>(obj5.item, commit.item);
                }

            case 5:
                {
                    Vallavan.FileSystem.VersionInfo.Tree obj6 = (Vallavan.FileSystem.VersionInfo.Tree)@this;
                    Vallavan.FileSystem.VersionInfo.Tree tree = (Vallavan.FileSystem.VersionInfo.Tree)obj;
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<TreeData<string>>(obj6.item, tree.item);
                }

            case 6:
                {
                    Vallavan.FileSystem.VersionInfo.File obj7 = (Vallavan.FileSystem.VersionInfo.File)@this;
                    Vallavan.FileSystem.VersionInfo.File file = (Vallavan.FileSystem.VersionInfo.File)obj;
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FileData<string, string, string, string>>(obj7.item, file.item);
                }

            case 7:
                {
                    Vallavan.FileSystem.VersionInfo.OtherTreeEntry obj8 = (Vallavan.FileSystem.VersionInfo.OtherTreeEntry)@this;
                    Vallavan.FileSystem.VersionInfo.OtherTreeEntry otherTreeEntry = (Vallavan.FileSystem.VersionInfo.OtherTreeEntry)obj;
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<OtherTreeData<string>>(obj8.item, otherTreeEntry.item);
                }
        }
        // Unknown tags count as equal, as in EqualsVersionInfoWith.
        return true;
    }
}
}
namespace FileSystemHelpers { using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
/// <summary>
/// Character predicates for path handling: one exposed as an F# function object, one as a plain
/// static method.
/// </summary>
internal static class PathCharacters
{
    [Serializable]
    internal sealed class PathSeparatorPredicate : FSharpFunc<char, bool>
    {
        [DebuggerNonUserCode]
        internal PathSeparatorPredicate()
        {
        }

        /// <summary>
        /// Delegates to PathSyntax.IsPathSeparatorChar. Wrapping it as an FSharpFunc lets it be
        /// passed wherever F# code expects a char -&gt; bool function value.
        /// </summary>
        public override bool Invoke(char ch) => Vallavan.FileSystem.PathSyntax.IsPathSeparatorChar(ch);

        /// <summary>
        /// One shared instance; the class has no fields, so the same object can serve every caller.
        /// </summary>
        internal static readonly PathCharacters.PathSeparatorPredicate Instance = new PathSeparatorPredicate();
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal static class ReservedPathCharPredicate
    {
        /// <summary>
        /// Returns false for ':' and '\\' and true for every other character. For example, 'a'
        /// gives true and ':' gives false.
        /// </summary>
        internal static bool Invoke(char c) => c switch {
            ':' => false,
            '\\' => false,
            _ => true,
        };
    }
}
}
