using System;
using System.Linq;
using Microsoft.FSharp.Collections;
using Vallavan.Index;
using Vallavan.Syntax;

namespace IxdaRio.ViewModel
{
    /// <summary>
    /// One enabled level of the object index: what it groups by, how it sorts and which way. Two
    /// descriptor lists are equal exactly when the index would be built the same way.
    /// </summary>
    [Serializable]
    public sealed record ObjectIndexLevelDescriptor(IndexLevel Level, IndexSort Sort, SortDirection Direction);

    public static class ObjectIndexLevelDescriptorExtensions
    {
        /// <summary>The enabled levels of the settings, top down, as descriptors.</summary>
        public static FSharpList<ObjectIndexLevelDescriptor> CalculateDescriptors(this IndexViewSettingsViewModel settings) =>
            ListModule.OfSeq(settings.levels
                .Where(level => level.isEnabled)
                .Select(level => new ObjectIndexLevelDescriptor(level.level, level.selectedSorting?.sort, level.selectedSortDirection)));
    }
}
