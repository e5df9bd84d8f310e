using System.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax.Xliff;

namespace Vallavan.Syntax.StartupCode
{
    /// <summary>
    /// Orders notes of equal text by language, priority, origin and annotated element.
    /// </summary>
    internal static class XliffNoteComparison
    {
        internal static int Compare(XliffNote a, XliffNote b, Unit unitVar) =>
            CompareWithPrior(LanguagePrimitives.GenericComparer, a, b, 0, unitVar);

        /// <summary>A non-zero prior result (from the text) decides; otherwise the other fields do.</summary>
        internal static int CompareWithPrior(IComparer comp, XliffNote a, XliffNote b, int prior, Unit unitVar)
        {
            if (prior != 0) return prior;
            var c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.noteLanguage, b.noteLanguage);
            if (c == 0) c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.notePriority, b.notePriority);
            if (c == 0) c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.noteFrom, b.noteFrom);
            if (c == 0) c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.noteAnnotates, b.noteAnnotates);
            return c;
        }
    }
}
