/*
 * Gives each synthetic declaration kind (database trigger events, page trigger events, known
 * control areas and known action areas) a small fixed index and a name, then combines the two into
 * identifiers whose positions lie above the range of real document positions. KindIndex and Name
 * are the two per-kind lookups that VirtualizeId joins into an Identifier. IsVirtualPosition and
 * IsVirtualId later recognise such values with a single threshold compare. The set of all kinds
 * and the two name-to-area dictionaries are built once when the type initialises and are read-only
 * afterwards.
 */
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Syntax;

namespace Vallavan.Index;

/// <summary>
/// Virtual position allocation for synthetic declarations: database and page trigger events,
/// page control areas and page action areas.
/// Low indices: one per <see cref="DatabaseTriggerEvent"/>/<see cref="PageTriggerEvent"/> case.
/// High indices: control-area and then action-area indexes.
/// Virtual positions start at <see cref="MinVirtual"/>, above every real document position.
/// </summary>
[RequireQualifiedAccess]
public static class VirtualDeclarations
{
    /// <summary>Real document/partition positions must stay at or below this threshold.</summary>
    public const int MaxPhysical = 8_388_607;
    /// <summary>
    /// MinVirtual is MaxPhysical plus one, so the real and virtual bands meet with no gap and no
    /// overlap; moving one constant without the other would break that split.
    /// </summary>
    public const int MinVirtual = 8_388_608;

    /// <summary>
    /// Because this is a const, its value is copied into each calling assembly when that assembly
    /// is built, so a change reaches callers only after they are rebuilt.
    /// </summary>
    public const bool EnableFindUsages = false;

    /// <summary>
    /// Filled from AllKindsSequence; as an F# set it is ordered by its element comparison rather
    /// than by yield order, and equal kinds collapse to one entry.
    /// </summary>
    private static readonly FSharpSet<VirtualDeclarationKind> AllKindSet =
        new FSharpSet<VirtualDeclarationKind>(AllKindsSequence());

    /// <summary>
    /// Keys are AreaName strings under default ordinal, case-sensitive equality, so
    /// TryKnownControlArea finds an area only on an exact name match.
    /// </summary>
    private static readonly FrozenDictionary<string, KnownControlArea> ControlAreasByName =
        Reflection.GetAllUnionCases<KnownControlArea>()
            .Select(x => Tuple.Create(x.AreaName, x))
            .ToFrozenDictionary(t => t.Item1, t => t.Item2);

    /// <summary>
    /// Built the same way from KnownActionArea.All, which is also the sequence AllKindsSequence
    /// walks for action areas.
    /// </summary>
    private static readonly FrozenDictionary<string, KnownActionArea> ActionAreasByName =
        KnownActionArea.All
            .Select(x => Tuple.Create(x.AreaName, x))
            .ToFrozenDictionary(t => t.Item1, t => t.Item2);

    public static FSharpSet<VirtualDeclarationKind> AllKinds => AllKindSet;

    internal static FrozenDictionary<string, KnownControlArea> KnownControlAreasByName => ControlAreasByName;

    internal static FrozenDictionary<string, KnownActionArea> KnownActionAreasByName => ActionAreasByName;

    /// <summary>
    /// Yields the four groups in the same order as their index bands in KindIndex: database events,
    /// page events, control areas, then action areas.
    /// </summary>
    private static IEnumerable<VirtualDeclarationKind> AllKindsSequence()
    {
        foreach (var databaseEvent in Enum.GetValues<DatabaseTriggerEvent>())
        {
            yield return VirtualDeclarationKind.NewForDatabaseTriggerEvent(databaseEvent);
        }

        foreach (var pageEvent in Enum.GetValues<PageTriggerEvent>())
        {
            yield return VirtualDeclarationKind.NewForPageTriggerEvent(pageEvent);
        }

        foreach (var controlArea in Reflection.GetAllUnionCases<KnownControlArea>())
        {
            yield return VirtualDeclarationKind.NewForControlArea(controlArea);
        }

        foreach (var actionArea in KnownActionArea.All)
        {
            yield return VirtualDeclarationKind.NewForActionArea(actionArea);
        }
    }

    public static FSharpOption<KnownControlArea> TryKnownControlArea(string name)
    {
        // An unknown name returns null, which is how F# represents None for option values, so F#
        // callers see None.
        return KnownControlAreasByName.TryGetValue(name, out var area) ? FSharpOption<KnownControlArea>.Some(area) : null;
    }

    public static FSharpOption<KnownActionArea> TryKnownActionArea(string name)
    {
        return KnownActionAreasByName.TryGetValue(name, out var area) ? FSharpOption<KnownActionArea>.Some(area) : null;
    }

    /// <summary>
    /// Database events get 1–10, page events 11–23, control areas 24–27 and action areas 28 upward,
    /// which keeps the kinds apart once VirtualizeId adds MinVirtual.
    /// </summary>
    public static int KindIndex(VirtualDeclarationKind kind)
    {
        if (kind is VirtualDeclarationKind.ForDatabaseTriggerEvent f1)
        {
            // An enum value outside the ten listed cases throws MatchFailureException rather than
            // sharing an index.
            return f1.item switch
            {
                DatabaseTriggerEvent.OnBeforeInsertEvent => 1,
                DatabaseTriggerEvent.OnBeforeModifyEvent => 2,
                DatabaseTriggerEvent.OnBeforeDeleteEvent => 3,
                DatabaseTriggerEvent.OnBeforeRenameEvent => 4,
                DatabaseTriggerEvent.OnBeforeValidateEvent => 5,
                DatabaseTriggerEvent.OnAfterInsertEvent => 6,
                DatabaseTriggerEvent.OnAfterModifyEvent => 7,
                DatabaseTriggerEvent.OnAfterDeleteEvent => 8,
                DatabaseTriggerEvent.OnAfterRenameEvent => 9,
                DatabaseTriggerEvent.OnAfterValidateEvent => 10,
                _ => throw new MatchFailureException(
                    @"C:\workspace\repos\vallavan-prism\PrismForAL\src\Index\VirtualDeclarations.fs", 74, 18),
            };
        }

        if (kind is VirtualDeclarationKind.ForPageTriggerEvent f2)
        {
            return f2.item switch
            {
                PageTriggerEvent.OnOpenPageEvent => 11,
                PageTriggerEvent.OnClosePageEvent => 12,
                PageTriggerEvent.OnAfterGetCurrRecordEvent => 13,
                PageTriggerEvent.OnAfterGetRecordEvent => 14,
                PageTriggerEvent.OnNewRecordEvent => 15,
                PageTriggerEvent.OnInsertRecordEvent => 16,
                PageTriggerEvent.OnModifyRecordEvent => 17,
                PageTriggerEvent.OnDeleteRecordEvent => 18,
                PageTriggerEvent.OnQueryClosePageEvent => 19,
                PageTriggerEvent.OnBeforeValidateEvent => 20,
                PageTriggerEvent.OnAfterValidateEvent => 21,
                PageTriggerEvent.OnBeforeActionEvent => 22,
                PageTriggerEvent.OnAfterActionEvent => 23,
                _ => throw new MatchFailureException(
                    @"C:\workspace\repos\vallavan-prism\PrismForAL\src\Index\VirtualDeclarations.fs", 86, 18),
            };
        }

        if (kind is VirtualDeclarationKind.ForControlArea f3)
        {
            // Matching is on the union Tag: tags 1–3 give 25–27, and tag 0 or any tag above 3
            // falls through to 24.
            return f3.item.Tag switch
            {
                1 => 25,
                2 => 26,
                3 => 27,
                _ => 24,
            };
        }

        // Any kind that matched none of the three checks above is cast directly, so a kind of
        // another type fails here with InvalidCastException.
        var f4 = (VirtualDeclarationKind.ForActionArea)kind;
        // Tags 1–9 give 29–37, and tag 0 or any tag above 10 gives 28; tag 10 adds its carried
        // value to 38, so a carried 2 gives 40.
        return f4.item.Tag switch
        {
            1 => 29,
            2 => 30,
            3 => 31,
            4 => 32,
            5 => 33,
            6 => 34,
            7 => 35,
            8 => 36,
            9 => 37,
            10 => 38 + f4.item.item,
            _ => 28,
        };
    }

    public static string Name(VirtualDeclarationKind kind)
    {
        // With no default arm, a null kind or one that matches no arm throws
        // SwitchExpressionException.
        return kind switch
        {
            VirtualDeclarationKind.ForDatabaseTriggerEvent f1 =>
                DatabaseTriggerEventExtensions.ToDatabaseTriggerName(f1.item),
            VirtualDeclarationKind.ForPageTriggerEvent f2 =>
                PageTriggerEventExtensions.ToPageTriggerName(f2.item),
            VirtualDeclarationKind.ForControlArea f3 =>
                f3.item.AreaName,
            VirtualDeclarationKind.ForActionArea f4 =>
                f4.item.AreaName,
        };
    }

    /// <summary>
    /// Builds a virtual identifier in the upper position band.
    /// <paramref name="id"/>, when present, offsets the position by its start index; the name string is always
    /// the stable declaration name given by <see cref="Name"/>.
    /// </summary>
    public static Identifier VirtualizeId(
        VirtualDeclarationKind kind,
        Microsoft.FSharp.Core.FSharpValueOption<Identifier> id)
    {
        var kindIdx = KindIndex(kind);

        // For OnAfterInsertEvent (index 6) and an id starting at 100, this gives 8,388,608 + 6 +
        // 100 = 8,388,714, or 8,388,614 with no id. The sum alone does not tell index 6 at start 1
        // apart from index 7 at start 0, so the name is what separates such identifiers.
        var line = id.IsSome
            ? MinVirtual + kindIdx + id.Value.Position.StartIndex
            : MinVirtual + kindIdx;
        var name = Name(kind);
        return new Identifier(name, new Position(0, 0, line, 1));
    }

    /// <summary>
    /// Any position whose StartIndex reaches MinVirtual counts as virtual, whatever produced it.
    /// </summary>
    public static bool IsVirtualPosition(Position pos) =>
        pos.StartIndex >= MinVirtual;

    /// <summary>
    /// Applies the same threshold to the identifier's own position.
    /// </summary>
    public static bool IsVirtualId(Identifier id) =>
        id.Position.StartIndex >= MinVirtual;
}
