/*
 * Writes text into a cell, adds a hyperlink when the text is an absolute URI, and returns the cell
 * so calls can chain.
 */
using Microsoft.FSharp.Core;

using System;

namespace ClosedXML.Excel;

[AutoOpen]
[CompilationMapping(SourceConstructFlags.Module)]
public static class ClosedXmlExcelExtensions
    {
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static IXLCell SetHyperlinkValue(IXLCell @this, string link)
        {
            @this.SetValue((XLCellValue)link);
            Uri uri = null;
            // Relative or malformed text stays plain cell text, since TryCreate returns false
            // instead of throwing.
            if (Uri.TryCreate(link, UriKind.Absolute, out uri))
            {
                @this.SetHyperlink(new XLHyperlink(uri));
            }

            return @this;
        }
    }
