/*
 * Supplies structural hashing and equality for FileProviderEvent values by switching on the case
 * tag. The four path-carrying cases use the wrapped path, and the Error case uses F# generic
 * hashing and equality on its exception.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace FileSystemHelpers
{
    internal static class FileProviderEventComparer
    {
        /// <summary>
        /// Each case mixes the constant -1640531527 with the item hash plus (tag &lt;&lt; 6) + (tag
        /// &gt;&gt; 2), so equal paths in different cases usually hash apart. For example, tag 2
        /// adds 128 + 0 = 128 and tag 4 adds 256 + 1 = 257.
        /// </summary>
        internal static int HashFileProviderEvent(IEqualityComparer comp, Vallavan.FileSystem.FileProviderEvent @this, Unit unitVar) => @this.Tag switch
        {
            0 => -1640531527 + (((Vallavan.FileSystem.FileProviderEvent.Created)(object)@this).item.GetHashCode(comp) + ((0 << 6) + (0 >> 2))),
            1 => -1640531527 + (((Vallavan.FileSystem.FileProviderEvent.Changed)(object)@this).item.GetHashCode(comp) + ((1 << 6) + (1 >> 2))),
            2 => -1640531527 + (((Vallavan.FileSystem.FileProviderEvent.Renamed)(object)@this).item.GetHashCode(comp) + ((2 << 6) + (2 >> 2))),
            3 => -1640531527 + (((Vallavan.FileSystem.FileProviderEvent.Deleted)(object)@this).item.GetHashCode(comp) + ((3 << 6) + (3 >> 2))),
            _ => -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((Vallavan.FileSystem.FileProviderEvent.Error)(object)@this).item) + ((4 << 6) + (4 >> 2))),
        };

        /// <summary>
        /// Tags are compared first and &amp;&amp; short-circuits, so the casts of obj below run
        /// only when obj is the same case. The path cases compare the inner strings with ordinal
        /// string.Equals and ignore comp; only the Error case uses comp.
        /// </summary>
        internal static bool EqualFileProviderEvents(Vallavan.FileSystem.FileProviderEvent @this, Vallavan.FileSystem.FileProviderEvent obj, IEqualityComparer comp, Unit unitVar)
        => @this._tag == obj._tag && @this.Tag switch
        {
            0 => string.Equals(((Vallavan.FileSystem.FileProviderEvent.Created)(object)@this).item.item, ((Vallavan.FileSystem.FileProviderEvent.Created)(object)obj).item.item),
            1 => string.Equals(((Vallavan.FileSystem.FileProviderEvent.Changed)(object)@this).item.item, ((Vallavan.FileSystem.FileProviderEvent.Changed)(object)obj).item.item),
            2 => string.Equals(((Vallavan.FileSystem.FileProviderEvent.Renamed)(object)@this).item.item, ((Vallavan.FileSystem.FileProviderEvent.Renamed)(object)obj).item.item),
            3 => string.Equals(((Vallavan.FileSystem.FileProviderEvent.Deleted)(object)@this).item.item, ((Vallavan.FileSystem.FileProviderEvent.Deleted)(object)obj).item.item),
            _ => LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((Vallavan.FileSystem.FileProviderEvent.Error)(object)@this).item, ((Vallavan.FileSystem.FileProviderEvent.Error)(object)obj).item),
        };
    }
}
