/*
 * Turns links found by a free text search into result view models for two lists, flat and deep,
 * which are handled the same way but kept apart. A result handler reads the source line behind a
 * link and adds a result built from that trimmed line and a caller-owned element cache to the view
 * model's temporary list for that kind. If handling one link fails, the error goes into a
 * caller-supplied list and the log, and the search carries on. The on-exception handlers record
 * the failure and cancel the whole search.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;

using Vallavan.Basis;
using Vallavan.Semantics;
using IxdaRio.ViewModel;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel.FreeTextSearch
{
    internal static class FreeTextSearch
    {
        internal static void handleFlatLinkResult(
            FreeTextSearchViewModel @this,
            Dictionary<string, UIElement> flatElementCache,
            List<Exception> flatLinkErrors,
            Link searchResult)
        {
            try
            {
                string source;
                // Only external reference links carry a source line; any other link kind throws
                // into the catch below, so it is recorded as an error rather than a result.
                if (searchResult is Link.ExternalReferenceLink externalReference)
                {
                    source = FreeTextSearchDataflow.ReadSourceLine(@this.context, externalReference);
                }
                else
                {
                    throw new Exception("Unexpected link type");
                }

                @this.flatResultsTemp.Add(new FreeTextSearchResultViewModel(
                    @this.context, searchResult, source.Trim(), flatElementCache));
            }
            catch (Exception e)
            {
                // Errors are collected instead of rethrown, so one bad link does not stop the
                // remaining results from being handled.
                flatLinkErrors.Add(e);
                @this.logger.Error(e, "Error handling flat link result from free text search.");
            }
        }

        internal static void handleFlatLinkResultOnException(
            FreeTextSearchViewModel @this,
            List<Exception> flatLinkErrors,
            Exception ex)
        {
            // Unlike a failure on one link, this path wraps the exception and cancels the entire
            // search.
            flatLinkErrors.Add(new Exception("Error handling flat link result from free text search.", ex));
            @this.CancelSearch();
        }

        internal static void handleDeepLinkResult(
            FreeTextSearchViewModel @this,
            Dictionary<string, UIElement> deepElementCache,
            List<Exception> deepLinkErrors,
            Link searchResult)
        {
            try
            {
                string source;
                if (searchResult is Link.ExternalReferenceLink externalReference)
                {
                    source = FreeTextSearchDataflow.ReadSourceLine(@this.context, externalReference);
                }
                else
                {
                    throw new Exception("Unexpected link type");
                }

                @this.deepResultsTemp.Add(new FreeTextSearchResultViewModel(
                    @this.context, searchResult, source.Trim(), deepElementCache));
            }
            catch (Exception e)
            {
                deepLinkErrors.Add(e);
                // The log entry names the link that failed by formatting it through the context's
                // symbol index.
                var link = searchResult.Format(@this.context.SymbolIndex, false);
                @this.logger.Error(e, "Error handling deep link result from free text search for {link}", link);
            }
        }

        internal static void handleDeepLinkResultOnException(
            FreeTextSearchViewModel @this,
            List<Exception> deepLinkErrors,
            Exception ex)
        {
            deepLinkErrors.Add(new Exception("Error handling deep link result from free text search.", ex));
            // As with flat results, the exception is wrapped before it is stored and the search is
            // cancelled.
            @this.CancelSearch();
        }

        internal static void AppendLine(StringBuilder sb, string a, string b, string c, string d)
        {
            // The four values are joined with tabs, so "x", "y", "z", "w" becomes "x\ty\tz\tw",
            // with no line break added here.
            StringBuilderOperators.op_PlusDivideEquals(sb, $"{a}\t{b}\t{c}\t{d}");
        }
    }
}
