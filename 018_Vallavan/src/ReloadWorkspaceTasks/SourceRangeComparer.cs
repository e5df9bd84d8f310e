/*
 * Orders two source ranges by start line, then start column, then end line, then end column, and
 * returns the first comparison that is not zero. The two methods make identical comparisons, and
 * neither reads the unit argument. Offsets are never compared, so ranges with equal lines and
 * columns compare as 0 whatever their offsets.
 */
using Microsoft.FSharp.Core;
using Vallavan.Services.WorkspaceQuery;

namespace ReloadWorkspaceTasks;

internal static class SourceRangeComparer
{
    internal static int CompareRanges(SourceRange @this, SourceRange obj, Unit unitVar)
    {
        // A negative result means this range starts on an earlier line. The columns are looked at
        // only when the start lines tie.
        var res = @this.startLine.CompareTo(obj.startLine);
        if (res != 0)
        {
            return res;
        }

        res = @this.startColumn.CompareTo(obj.startColumn);
        if (res != 0)
        {
            return res;
        }

        res = @this.endLine.CompareTo(obj.endLine);
        if (res != 0)
        {
            return res;
        }

        // When every earlier field ties, the end column alone decides. A result of 0 means all
        // four line and column fields are equal.
        return @this.endColumn.CompareTo(obj.endColumn);
    }

    internal static int CompareRangeBounds(SourceRange @this, SourceRange objTemp, Unit unitVar)
    {
        var res = @this.startLine.CompareTo(objTemp.startLine);
        if (res != 0)
        {
            return res;
        }

        res = @this.startColumn.CompareTo(objTemp.startColumn);
        if (res != 0)
        {
            return res;
        }

        res = @this.endLine.CompareTo(objTemp.endLine);
        if (res != 0)
        {
            return res;
        }

        return @this.endColumn.CompareTo(objTemp.endColumn);
    }
}
