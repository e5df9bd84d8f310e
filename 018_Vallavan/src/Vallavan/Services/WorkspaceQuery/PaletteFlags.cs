using System;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

namespace Vallavan.Services.WorkspaceQuery;

/// The `key:value` query tokens a palette filter flag expands to: `is:` words plus the `subtype:`,
/// `pagetype:`, and `local` narrowers.
public static class PaletteFlags
{
    /// <summary>
    /// The alias pairs come straight from the shared query patterns, so a change there changes
    /// every consumer of this list.
    /// </summary>
    public static FSharpList<Tuple<string, string>> isWords => global::ReloadWorkspaceTasks.WorkspaceQueryPatterns.Aliases;

    /// <summary>
    /// An absent value yields no token; a present one is trimmed and lower-cased, so " Card " under
    /// "pagetype" becomes "pagetype:card".
    /// </summary>
    internal static FSharpOption<string> valueToken(string key, FSharpOption<string> value) => value is null ? null : FSharpOption<string>.Some($"{key}:{value.Value.Trim().ToLowerInvariant()}");

    /// A `props` object filter's flags as query tokens: a `key:value` token per set keyword (`subtype`,
    /// `pagetype`) and the on-keywords (`obsolete`, `singleton`, `global`, `noprint`,
    /// `norequest`), each exactly the word the server parses.
    public static FSharpList<string> ofObject(SymbolsQuery.SymbolsQueryFlags flags)
    {
        // Tokens come out in a fixed order: subtype, pagetype, then the on-keywords in the order
        // tested below.
        var items = new ListCollector<string>();
        items.AddMany(valueToken("subtype", flags.subType) is { } subtype ? FSharpList<string>.Cons(subtype.Value, FSharpList<string>.Empty) : FSharpList<string>.Empty);
        items.AddMany(valueToken("pagetype", flags.pageType) is { } pagetype ? FSharpList<string>.Cons(pagetype.Value, FSharpList<string>.Empty) : FSharpList<string>.Empty);
        // Any obsolete state at all, whatever its value, adds the bare word with no value
        // attached.
        if (flags.obsoleteState is not null) items.Add("obsolete");
        if (flags.isSingleInstance) items.Add("singleton");
        if (flags.isGlobalTable) items.Add("global");
        if (flags.isProcessingOnly) items.Add("noprint");
        if (flags.hasNoRequestPage) items.Add("norequest");
        return items.Close();
    }

    /// A `props` member filter's flags as query tokens: `local` only.
    public static FSharpList<string> ofMember(SymbolsQuery.SymbolsQueryFlags flags)
    {
        var items = new ListCollector<string>();
        // With the local flag unset the list is empty, and the caller receives no member tokens at
        // all.
        if (flags.isLocal) items.Add("local");
        return items.Close();
    }
}
