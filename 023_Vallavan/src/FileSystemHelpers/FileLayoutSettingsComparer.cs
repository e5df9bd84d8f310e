/*
 * Orders two FileLayoutSettings values field by field: path, recursion depth, the metadata flag,
 * the sort flag and last the header text, returning the first nonzero result.
 * CompareFileLayoutSettings fetches the F# generic comparer itself.
 * CompareFileLayoutSettingsWithComparer instead passes the caller's IComparer to the path and
 * depth comparisons. Both run the same steps in the same order.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace FileSystemHelpers
{
    internal static class FileLayoutSettingsComparer
    {
        internal static int CompareFileLayoutSettings(Vallavan.FileSystem.FileLayoutSettings @this, Vallavan.FileSystem.FileLayoutSettings obj, Unit unitVar) {
            int num;
            IComparer genericComparer = LanguagePrimitives.GenericComparer;
            Vallavan.FileSystem.FilePath filePath = @this.PathValue;
            Vallavan.FileSystem.FilePath other = obj.PathValue;
            // Path decides first; the comparer is handed to FilePath's own CompareTo.
            num = filePath.CompareTo(other, genericComparer);
            // Any nonzero result ends the comparison, so later fields only break ties between
            // equal paths.
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            int num2;
            Vallavan.FileSystem.PathRecursionDepth pathRecursionDepth = @this.RecursionDepthValue;
            Vallavan.FileSystem.PathRecursionDepth other2 = obj.RecursionDepthValue;
            num2 = pathRecursionDepth.CompareTo(other2, genericComparer);
            if (num2 < 0)
            {
                return num2;
            }
            if (num2 > 0)
            {
                return num2;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            int num3;
            bool isCompleted = @this.MetadataIncluded;
            bool flag = obj.MetadataIncluded;
            // Each flag becomes 0 or 1 and the two are subtracted, giving -1, 0 or 1. For example,
            // true against false yields 1 - 0 = 1, so settings with metadata included sort after
            // those without.
            num3 = (isCompleted ? 1 : 0) - (flag ? 1 : 0);
            if (num3 < 0)
            {
                return num3;
            }
            if (num3 > 0)
            {
                return num3;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            isCompleted = @this.SortedOrder;
            flag = obj.SortedOrder;
            // The same 0/1 subtraction applies to the sort flag, reached only when path, depth and
            // metadata flag all tie.
            int num4 = (isCompleted ? 1 : 0) - (flag ? 1 : 0);
            if (num4 < 0)
            {
                return num4;
            }
            if (num4 > 0)
            {
                return num4;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            // The last tie-breaker compares UTF-16 code units, independent of culture and
            // case-sensitive. A null header sorts before any non-null one, and the result may be
            // any signed value, not only -1 or 1.
            return string.CompareOrdinal(@this.HeaderText, obj.HeaderText);
        }
        
        /// <summary>
        /// Uses the same field order as CompareFileLayoutSettings, but comp reaches only the path
        /// and depth comparisons. The two flags and the header compare the same way whatever comp
        /// is.
        /// </summary>
        internal static int CompareFileLayoutSettingsWithComparer(IComparer comp, Vallavan.FileSystem.FileLayoutSettings @this, Vallavan.FileSystem.FileLayoutSettings objTemp, Unit unitVar)
        {
            int num;
            Vallavan.FileSystem.FilePath filePath = @this.PathValue;
            Vallavan.FileSystem.FilePath other = objTemp.PathValue;
            num = filePath.CompareTo(other, comp);
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            int num2;
            Vallavan.FileSystem.PathRecursionDepth pathRecursionDepth = @this.RecursionDepthValue;
            Vallavan.FileSystem.PathRecursionDepth other2 = objTemp.RecursionDepthValue;
            num2 = pathRecursionDepth.CompareTo(other2, comp);
            if (num2 < 0)
            {
                return num2;
            }
            if (num2 > 0)
            {
                return num2;
            }
            int num3;
            bool isCompleted = @this.MetadataIncluded;
            bool flag = objTemp.MetadataIncluded;
            num3 = (isCompleted ? 1 : 0) - (flag ? 1 : 0);
            if (num3 < 0)
            {
                return num3;
            }
            if (num3 > 0)
            {
                return num3;
            }
            isCompleted = @this.SortedOrder;
            flag = objTemp.SortedOrder;
            int num4 = (isCompleted ? 1 : 0) - (flag ? 1 : 0);
            if (num4 < 0)
            {
                return num4;
            }
            if (num4 > 0)
            {
                return num4;
            }
            // The header comparison is ordinal, as in the other overload, so comp has no effect on
            // header order.
            return string.CompareOrdinal(@this.HeaderText, objTemp.HeaderText);
        }
    }
}
