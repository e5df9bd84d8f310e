/*
 * Gives FileProviderInfo structural hashing and equality over seven fields. One of them is
 * CompositionChain, a list of further FileProviderInfo values, and it is handled by the list's own
 * structural operations with comp. The hash folds the fields in one order, and equality checks
 * them in the reverse order, stopping at the first mismatch.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace FileSystemHelpers
{
    internal static class FileProviderInfoComparer
    {
        internal static int HashFileProviderInfo(IEqualityComparer comp, Vallavan.FileSystem.FileProviderInfo @this, Unit unitVar) {
            // The accumulator starts at 0. Each step sets num to -1640531527 + fieldHash + (num <<
            // 6) + (num >> 2), so field order changes the result; on the first step, with num = 0,
            // the shift terms add nothing.
            int num = 0;
            num = -1640531527 + (@this.CompositionChain.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.ContextFilePath) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.RootDirectory) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.ComparisonMode.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.AddressUri) + ((num << 6) + (num >> 2)));
            // A null DescriptorText contributes 0, and the string's own hash is used here rather
            // than comp.
            num = -1640531527 + ((@this.DescriptorText?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
            return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.ProviderType) + ((num << 6) + (num >> 2)));
        }
        internal static bool EqualFileProviderInfos(Vallavan.FileSystem.FileProviderInfo @this, Vallavan.FileSystem.FileProviderInfo obj, IEqualityComparer comp, Unit unitVar) {
            if (obj != null)
            {
                // Each nested test returns false at its first mismatch. ProviderType, AddressUri,
                // RootDirectory and ContextFilePath go through F# generic equality with comp.
                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.ProviderType, obj.ProviderType))
                {
                    // This is an ordinal, case-sensitive comparison, and two null descriptors
                    // count as equal.
                    if (string.Equals(@this.DescriptorText, obj.DescriptorText))
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.AddressUri, obj.AddressUri))
                        {
                            Vallavan.FileSystem.PathComparison pathComparison = @this.ComparisonMode;
                            Vallavan.FileSystem.PathComparison obj2 = obj.ComparisonMode;
                            if (pathComparison.Equals(obj2, comp))
                            {
                                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.RootDirectory, obj.RootDirectory))
                                {
                                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.ContextFilePath, obj.ContextFilePath))
                                    {
                                        FSharpList<Vallavan.FileSystem.FileProviderInfo> fsharpList = @this.CompositionChain;
                                        FSharpList<Vallavan.FileSystem.FileProviderInfo> obj3 = obj.CompositionChain;
                                        // List equality with comp compares element by element,
                                        // which brings in the nested infos' own equality.
                                        return fsharpList.Equals(obj3, comp);
                                    }
                                    return false;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }
    }
}
