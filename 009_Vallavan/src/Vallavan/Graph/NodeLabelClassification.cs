/*
 * Classifies NodeLabel values by their underlying integer, mostly with range patterns, so every
 * predicate here depends on the numeric layout of the label enum. Page kinds (156-167), report,
 * XmlPort, query and codeunit kinds (171-176, 179-183), events (190-212) and record operations
 * (550-562) together form the action labels, and the narrower predicates pick sub-ranges of these.
 * The record-operation labels 552-560 come in triples per operation: TryGetRimdOperation decodes
 * the operation and TryGetCertainty decodes the trigger certainty. IsMutatingOperation and
 * HasRimdOperation build on TryGetRimdOperation. The priority predicates only forward to the
 * container and action predicates, so changing those ranges also changes priority.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace Vallavan.Graph;

[AutoOpen]
[CompilationMapping(SourceConstructFlags.Module)]
public static class NodeLabelClassification
{
    /// <summary>
    /// A label counts as an action when it falls in any of five inclusive ranges, and values in the
    /// gaps are not actions. For example, 170 fails every range and returns false, while 171
    /// matches the second range. isDispatch and IsHighPriorityLabel return exactly this result, so
    /// editing a range changes them as well.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 0 })]
    public static bool IsActionLabel(NodeLabel a)
    {
        return (int)a is (>= 156 and <= 167)
            or (>= 171 and <= 176)
            or (>= 179 and <= 183)
            or (>= 190 and <= 212)
            or (>= 550 and <= 562);
    }

    /// <summary>The dispatch labels (every *Dispatch kind) are exactly the action labels.</summary>
    [CompilationArgumentCounts(new int[] { 1, 0 })]
    public static bool isDispatch(NodeLabel a) => IsActionLabel(a);

    [CompilationArgumentCounts(new int[] { 1, 0 })]
    public static bool IsRunLabel(NodeLabel a)
    {
        // Run labels are the page kinds plus 171 (run report) and 173 (run XmlPort). 172 and
        // 174-176 are actions on the same objects but are not runs, so 172 returns false.
        return (int)a is (>= 156 and <= 167) or 171 or 173;
    }

    /// <summary>
    /// User actions are the page kinds (156-167): running a page and everything a user does in it.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 0 })]
    public static bool IsGraphNodeKindUserAction(NodeLabel a)
    {
        // This is the same range as the page kinds inside IsActionLabel and IsRunLabel, so every
        // user action is also a run label and an action label.
        return (int)a is >= 156 and <= 167;
    }

    /// <summary>
    /// Recurring dispatches happen again and again while a page is open (157-167: closing, record
    /// browsing and editing, lookup, drill-down, validation, actions, request page). Only the user
    /// triggers them; running the page itself (156) is not recurring.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 0 })]
    public static bool isRecurring(NodeLabel a)
    {
        return (int)a is >= 157 and <= 167;
    }

    /// <summary>Sorted first among siblings: the container labels (modules, objects and the like).</summary>
    [CompilationArgumentCounts(new int[] { 1, 0 })]
    public static bool IsTopPriorityLabel(NodeLabel a) => IsContainerLabel(a);

    /// <summary>Sorted next among siblings: the action (dispatch) labels.</summary>
    [CompilationArgumentCounts(new int[] { 1, 0 })]
    public static bool IsHighPriorityLabel(NodeLabel a) => IsActionLabel(a);

    [CompilationArgumentCounts(new int[] { 1, 0 })]
    public static bool IsEventLabel(NodeLabel a)
    {
        // The event range is exactly the union of the table-trigger range 190-199 and the
        // page-event range 200-212 below. Any label passing either of those passes this one, and
        // no event label passes both.
        return (int)a is >= 190 and <= 212;
    }

    [CompilationArgumentCounts(new int[] { 1, 0 })]
    public static bool IsTableTriggerEventLabel(NodeLabel a)
    {
        return (int)a is >= 190 and <= 199;
    }

    [CompilationArgumentCounts(new int[] { 1, 0 })]
    public static bool IsPageEventLabel(NodeLabel a)
    {
        return (int)a is >= 200 and <= 212;
    }

    [CompilationArgumentCounts(new int[] { 1, 0 })]
    public static bool IsMutatingOperation(NodeLabel a)
    {
        // Any label with a record operation except read counts as mutating, so a rename
        // (561) returns true here too; only 551 and labels without an operation return false.
        var matchValue = TryGetRimdOperation(a);
        if (matchValue.IsSome)
        {
            var rimd = matchValue.Value;
            if (!rimd.Equals(RimdPlus.Read, LanguagePrimitives.GenericEqualityComparer))
            {
                return true;
            }
        }
        return false;
    }

    [CompilationArgumentCounts(new int[] { 1, 0 })]
    public static bool HasRimdOperation(NodeLabel a)
    {
        // This is true exactly for 551-561, the labels TryGetRimdOperation maps. 550 and 562 are
        // action labels in the record range but carry no operation, so they return false.
        var matchValue = TryGetRimdOperation(a);
        if (matchValue.IsSome)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    [CompilationArgumentCounts(new int[] { 1, 0 })]
    public static FSharpValueOption<Certainty> TryGetCertainty(NodeLabel a)
    {
        // Certainty comes from a label's position inside its operation triple. The first of each
        // triple (552, 555, 558) is the run-trigger form and maps to True, the second (do not run
        // trigger) to False, and the third (maybe run trigger) to Maybe. For example, 557 yields
        // Maybe here and Modify from TryGetRimdOperation. Read (551) and Rename (561) have an
        // operation but no certainty, so they return ValueNone like every other label.
        switch ((int)a)
        {
            case 552:
            case 555:
            case 558:
                return FSharpValueOption<Certainty>.NewValueSome(Certainty.True);
            case 553:
            case 556:
            case 559:
                return FSharpValueOption<Certainty>.NewValueSome(Certainty.False);
            case 554:
            case 557:
            case 560:
                return FSharpValueOption<Certainty>.NewValueSome(Certainty.Maybe);
            default:
                return FSharpValueOption<Certainty>.ValueNone;
        }
    }

    [CompilationArgumentCounts(new int[] { 1, 0 })]
    public static FSharpValueOption<RimdPlus> TryGetRimdOperation(NodeLabel a)
    {
        // Each triple 552-554, 555-557 and 558-560 collapses to one operation regardless of its
        // trigger certainty, so 553 and 554 both give Insert; 551 and 561 are single labels. This
        // switch is the sole source for HasRimdOperation and IsMutatingOperation.
        switch ((int)a)
        {
            case 551:
                return FSharpValueOption<RimdPlus>.NewValueSome(RimdPlus.Read);
            case 552:
            case 553:
            case 554:
                return FSharpValueOption<RimdPlus>.NewValueSome(RimdPlus.Insert);
            case 555:
            case 556:
            case 557:
                return FSharpValueOption<RimdPlus>.NewValueSome(RimdPlus.Modify);
            case 558:
            case 559:
            case 560:
                return FSharpValueOption<RimdPlus>.NewValueSome(RimdPlus.Delete);
            case 561:
                return FSharpValueOption<RimdPlus>.NewValueSome(RimdPlus.Rename);
            default:
                return FSharpValueOption<RimdPlus>.ValueNone;
        }
    }

    [CompilationArgumentCounts(new int[] { 1, 0 })]
    public static string? GetDescription(NodeLabel a)
    {
        // Returns readable text for the page, report, XmlPort, query, codeunit, event and
        // record-operation labels. Any value without a case returns null, for example values in
        // 168-170, 177-179 or 184-189, so callers must handle a null result.
        switch ((int)a)
        {
            case 156:
                return "Run page";
            case 157:
                return "Closing page";
            case 158:
                return "Browsing page with source table";
            case 159:
                return "Insert new record in page";
            case 160:
                return "Modify record in page";
            case 161:
                return "Delete record in page";
            case 162:
                return "Create new record in page";
            case 163:
                return "Lookup field value";
            case 164:
                return "Drill-down field";
            case 165:
                return "Validate field";
            case 166:
                return "Run action";
            case 167:
                return "Run report or XmlPort request page";
            case 171:
                return "Run report";
            case 172:
                return "Execute report";
            case 173:
                return "Run XmlPort";
            case 174:
                return "Import XmlPort";
            case 175:
                return "Export XmlPort";
            case 176:
                return "Validate XmlPort field";
            case 180:
                return "Read all columns from query";
            case 181:
                return "Execute query";
            case 182:
                return "Open query";
            case 183:
                return "Run codeunit";
            case 190:
                return "On before insert record event";
            case 191:
                return "On after insert record event";
            case 192:
                return "On before modify record event";
            case 193:
                return "On after modify record event";
            case 194:
                return "On before delete record event";
            case 195:
                return "On after delete record event";
            case 196:
                return "On before rename record event";
            case 197:
                return "On after rename record event";
            case 198:
                return "On before validate table field event";
            case 199:
                return "On after validate table field event";
            case 200:
                return "On open page event";
            case 201:
                return "On close page event";
            case 202:
                return "On after get curr record event";
            case 203:
                return "On after get record event";
            case 204:
                return "On new record event";
            case 205:
                return "On insert record event";
            case 206:
                return "On modify record event";
            case 207:
                return "On delete record event";
            case 208:
                return "On query close page event";
            case 209:
                return "On before validate page field event";
            case 210:
                return "On after validate page field  event";
            case 211:
                return "On before action event";
            case 212:
                return "On after action event";
            case 550:
                return "Init record";
            case 551:
                return "Read record";
            case 552:
                return "Insert record (run trigger)";
            case 553:
                return "Insert record (do not run trigger)";
            case 554:
                return "Insert record (maybe run trigger)";
            case 555:
                return "Modify record (run trigger)";
            case 556:
                return "Modify record (do not run trigger)";
            case 557:
                return "Modify record (maybe run trigger)";
            case 558:
                return "Delete record (run trigger)";
            case 559:
                return "Delete record (do not run trigger)";
            case 560:
                return "Delete record (maybe run trigger)";
            case 561:
                return "Rename record";
            case 562:
                return "Validate field";
            default:
                return null;
        }
    }

    [CompilationArgumentCounts(new int[] { 1, 0 })]
    public static bool IsContainerLabel(NodeLabel a)
    {
        // Container labels are a scattered set rather than one range: 98, 108, 112, 503, 506-510
        // and 519, so 504, 505 and 511 return false. IsTopPriorityLabel forwards here, so adding a
        // container label also makes it a top-priority label.
        return (int)a is 98 or 108 or 112 or 503 or (>= 506 and <= 510) or 519;
    }
}
