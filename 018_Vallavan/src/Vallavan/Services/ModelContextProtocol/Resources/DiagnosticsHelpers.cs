/*
 * Builds the diagnostics resource data from a workspace: a list of objects that failed to parse,
 * and a summary of counts. buildErrors walks the symbol index's scan and looks up each descriptor.
 * It turns parse-failed entries into DiagnosticEntry records, with kind text from objectKindString
 * and any stored exception. buildSummary materialises a snapshot's scan once and counts parsed,
 * failed, built-in and unresolved objects. It flags issues when failures or unresolved references
 * exist.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using ReloadWorkspaceTasks;
using Vallavan.Index;
using Vallavan.Services.ModelContextProtocol.Tools;
using Vallavan.Syntax;
using static Vallavan.Services.ModelContextProtocol.Tools.PrismToolServiceHelper;

namespace Vallavan.Services.ModelContextProtocol.Resources;

internal static partial class DiagnosticsHelpers
{
    internal static FSharpList<string> sections => DiagnosticsComparers.Sections;

    /// <summary>
    /// Maps each listed ObjectType to its lowercase name. Any value outside the switch also yields
    /// "table", so the result is never null.
    /// </summary>
    internal static string objectKindString(ObjectReference oref)
    {
        switch (oref.Type)
        {
            case ObjectType.Table: return "table";
            case ObjectType.Form: return "form";
            case ObjectType.Page: return "page";
            case ObjectType.Report: return "report";
            case ObjectType.Codeunit: return "codeunit";
            case ObjectType.Dataport: return "dataport";
            case ObjectType.XmlPort: return "xmlport";
            case ObjectType.MenuSuite: return "menusuite";
            case ObjectType.Query: return "query";
        }

        return "table";
    }

    /// Iterates the symbol index once, pulling out only the
    /// `ParseError = true` entries.
    internal static FSharpList<DiagnosticEntry> buildErrors(WorkspaceSymbolIndex symbols)
    {
        return SeqModule.ToList(
            SeqModule.Choose<Vallavan.Syntax.ObjectDescriptor, DiagnosticEntry>(
                FuncConvert.FromFunc(
                    (Vallavan.Syntax.ObjectDescriptor d) =>
                        {
                            ObjectReference reference = d.Reference;
                            FSharpOption<Vallavan.Index.ObjectIndexNode<Unit>> lookupResult = symbols.Lookup(reference);
                            // A descriptor with no index node is skipped, as is one that parsed
                            // cleanly. Only nodes marked ParseError produce an entry.
                            if (lookupResult is { } entryOpt)
                            {
                                if (entryOpt.Value.ParseError)
                                {
                                    Vallavan.Index.ObjectIndexNode<Unit> entry = entryOpt.Value;

                                    // The descriptor's name is the fallback, and a non-empty name
                                    // from the index node wins. For example, descriptor "Cust"
                                    // with node "Customer" gives "Customer", while a node name of
                                    // "" keeps "Cust".
                                    string nameToOut = d.Name;

                                    if (!string.IsNullOrEmpty(entry.Name))
                                    {
                                        nameToOut = entry.Name;
                                    }

                                    // The exception is the one the index keeps for the failed object.
                                    // With no stored exception, both exception fields become empty
                                    // strings, never null, so the ordinal comparers and the JSON
                                    // output see a plain value.
                                    FSharpOption<Exception> failure = symbols.TryGetFailure(reference);
                                    return FSharpOption<DiagnosticEntry>.Some(
                                        new DiagnosticEntry(
                                            objectKindString(reference),
                                            tryObjectId(reference),
                                            nameToOut,
                                            failure is null ? "" : failure.Value.GetType().FullName,
                                            failure is null ? "" : failure.Value.Message
                                        )
                                    );
                                }
                            }

                            return FSharpOption<DiagnosticEntry>.None;
                        }
                ),
                symbols.Scan
            )
        );
    }

    internal static DiagnosticsSummaryInfo buildSummary(WorkspaceSnapshot snapshot)
    {
        WorkspaceSymbolIndex symbols = snapshot.symbols;
        // Enumerate descriptors once and reuse the list across the counters.
        FSharpList<Vallavan.Syntax.ObjectDescriptor> scan = ListModule.OfSeq(symbols.Scan);

        int total = scan.Length;

        // Each filter does its own Lookup, so a descriptor with no index node counts toward total
        // but toward neither parsed nor parseErrors. For example, 10 descriptors with 7 clean, 2
        // failed and 1 missing give total 10, parsed 7 and parseErrors 2.
        int parsed = ListModule.Filter(
            FuncConvert.FromFunc((Vallavan.Syntax.ObjectDescriptor d) =>
            {
                FSharpOption<Vallavan.Index.ObjectIndexNode<Unit>> entryOpt = symbols.Lookup(d.Reference);
                return entryOpt is not null && !entryOpt.Value.ParseError;
            }),
            scan
        ).Length;

        int parseErrors = ListModule.Filter(
            FuncConvert.FromFunc((Vallavan.Syntax.ObjectDescriptor d) =>
            {
                FSharpOption<Vallavan.Index.ObjectIndexNode<Unit>> entryOpt = symbols.Lookup(d.Reference);
                return entryOpt is not null && entryOpt.Value.ParseError;
            }),
            scan
        ).Length;

        // Only the length of the unresolved-reference list is kept for the summary.
        int unresolved = DiagnosticsHelpers.buildUnresolvedReferences(symbols).Length;

        int builtIn = ListModule.Filter(
            FuncConvert.FromFunc((Vallavan.Syntax.ObjectDescriptor d) => snapshot.IsBuiltIn(d.Reference)),
            scan
        ).Length;

        // The issues flag is true when either count is positive; parseErrors 0 with unresolved 3
        // still gives true. Built-in objects never affect the flag.
        return new DiagnosticsSummaryInfo(
            parseErrors,
            total,
            parsed,
            builtIn,
            unresolved,
            parseErrors > 0 || unresolved > 0,
            sections
        );
    }
}
