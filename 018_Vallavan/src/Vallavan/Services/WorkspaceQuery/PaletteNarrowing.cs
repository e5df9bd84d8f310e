using System;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Microsoft.FSharp.Core;
using sc = System.Collections;

namespace Vallavan.Services.WorkspaceQuery;

/// Deciding whether a keystroke may narrow the previous response instead of running the search over the whole
/// index, and producing that narrowing — on the server and, mirrored, on the client.
public static partial class PaletteNarrowing
{
    internal static Regex whitespace => global::ReloadWorkspaceTasks.WorkspaceQueryPatterns.TrailingPattern;

    /// <summary>
    /// Parse cases tagged 0 and 1 count as fuzzy; every other parsed form is treated as not fuzzy.
    /// </summary>
    internal static bool isFuzzy(string text) => ParsedQueryModule.parse(text).Tag is 0 or 1;

    internal static FSharpOption<PaletteMatches> narrowable(FSharpOption<PaletteMatches> previous, string scope, string text)
    {
        // With no earlier reply there is nothing to narrow from, so the search runs over the whole
        // index.
        if (previous is null) return null;
        var matches = previous.Value;
        // Reuse needs the same scope, compared ordinally, and new text that extends the old text;
        // otherwise the earlier reply cannot bound this keystroke's matches.
        return string.Equals(matches.matchScope, scope) && extends(matches.matchText, text) ? FSharpOption<PaletteMatches>.Some(matches) : null;
    }

    /// When the reply this keystroke followed was for the exact same objects array — matched by reference, since
    /// `PaletteNarrowing.objects` returns it unchanged while `obj` is unchanged — and was itself complete, this
    /// keystroke's objects candidate set is exactly the reply's surviving indices, so narrowing may start from
    /// them instead of from every object in the index. Also mirrored on the client, where it spares `narrow` a
    /// scan over every object in the index.
    public static FSharpValueOption<int[]> objectCandidates(FSharpOption<PaletteMatches> previous, string scope, string text, PaletteObject[] objects)
    {
        var narrowable = PaletteNarrowing.narrowable(previous, scope, text);
        if (narrowable is not null)
        {
            var matches = narrowable.Value;
            // The identity test stands in for comparing contents: a different array instance means
            // the stored indices may refer to other objects.
            if (matches.matchObjects is { IsSome: true, Item: var (sliced, indices) } && ReferenceEquals(sliced, objects))
                return FSharpValueOption<int[]>.NewValueSome(indices);
        }
        return FSharpValueOption<int[]>.ValueNone;
    }

    /// See `objectCandidates` — `PaletteNarrowing.members` is likewise unchanged while `mem` is unchanged, and
    /// this is mirrored exactly on the client.
    public static FSharpValueOption<int[]> memberCandidates(FSharpOption<PaletteMatches> previous, string scope, string text, PaletteMember[] members)
    {
        // The same rule as for objects, applied to the member slice of the earlier reply.
        var narrowable = PaletteNarrowing.narrowable(previous, scope, text);
        if (narrowable is not null)
        {
            var matches = narrowable.Value;
            // Only member indices recorded against this exact array instance are returned as
            // candidates.
            if (matches.matchMembers is { IsSome: true, Item: var (sliced, indices) } && ReferenceEquals(sliced, members))
                return FSharpValueOption<int[]>.NewValueSome(indices);
        }
        return FSharpValueOption<int[]>.ValueNone;
    }
}
