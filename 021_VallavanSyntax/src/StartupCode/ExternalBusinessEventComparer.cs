/*
 * Orders two ExternalBusinessEventAnnotation records field by field: name, display name,
 * description and category by ordinal string comparison, then version through the supplied
 * comparer. It returns the first nonzero result.
 */
using System.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Syntax.StartupCode;

internal static class ExternalBusinessEventComparer
{
    internal static int CompareFields(ExternalBusinessEventAnnotation left, ExternalBusinessEventAnnotation right) =>
        CompareFieldsWithComparer(LanguagePrimitives.GenericComparer, left, right);

    internal static int CompareFieldsWithComparer(
        IComparer comp, ExternalBusinessEventAnnotation left, ExternalBusinessEventAnnotation right)
    {
        // CompareOrdinal compares by character code, so "B" sorts before "a", and a null string
        // sorts before any non-null one.
        var result = string.CompareOrdinal(left.nameValue, right.nameValue);
        if (result != 0)
            return result;

        result = string.CompareOrdinal(left.displayNameValue, right.displayNameValue);
        if (result != 0)
            return result;

        result = string.CompareOrdinal(left.descriptionValue, right.descriptionValue);
        if (result != 0)
            return result;

        result = string.CompareOrdinal(left.categoryValue, right.categoryValue);
        if (result != 0)
            return result;

        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
            comp, left.versionValue, right.versionValue);
    }
}
