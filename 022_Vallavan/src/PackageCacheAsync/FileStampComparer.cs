/*
 * Orders two FileStamp values field by field: file path, physical path, timestamp, size in bytes,
 * then modified value. The first non-zero result wins. CompareStamps passes in F#'s generic
 * comparer.
 */
using System.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Workspace;

namespace PackageCacheAsync;

internal static class FileStampComparer
{
    internal static int CompareStamps(FileStamp stamp, FileStamp other, Unit unit)
    {
        return CompareStampsWith(LanguagePrimitives.GenericComparer, stamp, other, unit);
    }

    internal static int CompareStampsWith(IComparer comparer, FileStamp stamp, FileStamp other, Unit unit)
    {
        int result = stamp.filePath.CompareTo(other.filePath, comparer);
        if (result != 0)
            return result;

        result = comparer.Compare(stamp.physicalFilePath, other.physicalFilePath);
        if (result != 0)
            return result;

        result = comparer.Compare(stamp.timestampValue, other.timestampValue);
        if (result != 0)
            return result;

        // Size uses its own CompareTo, not the supplied comparer, so a custom comparer has no
        // effect on this field.
        result = stamp.sizeInBytes.CompareTo(other.sizeInBytes);
        if (result != 0)
            return result;

        return comparer.Compare(stamp.modifiedValue, other.modifiedValue);
    }
}
