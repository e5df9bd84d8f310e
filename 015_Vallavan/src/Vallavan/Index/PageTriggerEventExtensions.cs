/*
 * Converts PageTriggerEvent values to trigger names, parses suffixed names back, and sorts the
 * events into validation, action and other groups. ToPageTriggerName covers thirteen named cases
 * and ToEventName appends Event to them. TryParsePageEvent tests the open, close and two
 * get-record events itself and delegates the other nine to TryParseExtendedPageEvent. Together
 * they accept exactly the thirteen suffixed names with ordinal case-insensitive matching, and
 * ParsePageEvent throws where the try form would return ValueNone. The three Is predicates split
 * the enum so that each named case satisfies exactly one of them.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

namespace Vallavan.Index
{
    /// <summary>
    /// AutoOpen exposes these functions without qualification to F# code that opens Vallavan.Index.
    /// </summary>
    [AutoOpen]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class PageTriggerEventExtensions
    {
        /// <summary>
        /// Appends Event to the trigger name; for example, OnQueryClosePageEvent gives
        /// "OnQueryClosePage" + "Event". That is the spelling TryParsePageEvent accepts, so
        /// ParsePageEvent(ToEventName(e)) returns e for each named case.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 0 })]
        public static string ToEventName(PageTriggerEvent a)
        {
            return $"{ToPageTriggerName(a)}Event";
        }

        /// <summary>
        /// Returns the unsuffixed name. Passing this name to the parse methods yields no match,
        /// because they compare against the Event-suffixed literals.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 0 })]
        public static string ToPageTriggerName(PageTriggerEvent a)
        {
            PageTriggerEvent matchValue = a;
            switch (matchValue)
            {
                case PageTriggerEvent.OnAfterActionEvent:
                    return "OnAfterAction";
                case PageTriggerEvent.OnAfterGetCurrRecordEvent:
                    return "OnAfterGetCurrRecord";
                case PageTriggerEvent.OnAfterGetRecordEvent:
                    return "OnAfterGetRecord";
                case PageTriggerEvent.OnAfterValidateEvent:
                    return "OnAfterValidate";
                case PageTriggerEvent.OnBeforeActionEvent:
                    return "OnBeforeAction";
                case PageTriggerEvent.OnBeforeValidateEvent:
                    return "OnBeforeValidate";
                case PageTriggerEvent.OnClosePageEvent:
                    return "OnClosePage";
                case PageTriggerEvent.OnDeleteRecordEvent:
                    return "OnDeleteRecord";
                case PageTriggerEvent.OnInsertRecordEvent:
                    return "OnInsertRecord";
                case PageTriggerEvent.OnModifyRecordEvent:
                    return "OnModifyRecord";
                case PageTriggerEvent.OnNewRecordEvent:
                    return "OnNewRecord";
                case PageTriggerEvent.OnOpenPageEvent:
                    return "OnOpenPage";
                case PageTriggerEvent.OnQueryClosePageEvent:
                    return "OnQueryClosePage";
                // Only a value outside the thirteen named cases lands here, and it throws
                // MatchFailureException instead of producing a name.
                default:
                    throw new Microsoft.FSharp.Core.MatchFailureException("C:\\workspace\\repos\\vallavan-prism\\PrismForAL\\src\\Index\\PageTriggerEvent.fs", 30, 18);
            }
        }

        /// <summary>
        /// Matches the nine record, query-close, validate and action events, testing them in
        /// sequence with ordinal case-insensitive equality and returning at the first hit; the unit
        /// argument is not read.
        /// </summary>
        internal static FSharpValueOption<PageTriggerEvent> TryParseExtendedPageEvent(string name, Unit unitVar)
        {

            {
                bool matchValue = StringComparer.OrdinalIgnoreCase.Equals("OnNewRecordEvent", name);
                if (matchValue)
                {
                    return FSharpValueOption<PageTriggerEvent>.NewValueSome(PageTriggerEvent.OnNewRecordEvent);
                }
                else
                {
                    bool matchValue_1 = StringComparer.OrdinalIgnoreCase.Equals("OnInsertRecordEvent", name);
                    if (matchValue_1)
                    {
                        return FSharpValueOption<PageTriggerEvent>.NewValueSome(PageTriggerEvent.OnInsertRecordEvent);
                    }
                    else
                    {
                        bool matchValue_2 = StringComparer.OrdinalIgnoreCase.Equals("OnModifyRecordEvent", name);
                        if (matchValue_2)
                        {
                            return FSharpValueOption<PageTriggerEvent>.NewValueSome(PageTriggerEvent.OnModifyRecordEvent);
                        }
                        else
                        {
                            bool matchValue_3 = StringComparer.OrdinalIgnoreCase.Equals("OnDeleteRecordEvent", name);
                            if (matchValue_3)
                            {
                                return FSharpValueOption<PageTriggerEvent>.NewValueSome(PageTriggerEvent.OnDeleteRecordEvent);
                            }
                            else
                            {
                                bool matchValue_4 = StringComparer.OrdinalIgnoreCase.Equals("OnQueryClosePageEvent", name);
                                if (matchValue_4)
                                {
                                    return FSharpValueOption<PageTriggerEvent>.NewValueSome(PageTriggerEvent.OnQueryClosePageEvent);
                                }
                                else
                                {
                                    bool matchValue_5 = StringComparer.OrdinalIgnoreCase.Equals("OnBeforeValidateEvent", name);
                                    if (matchValue_5)
                                    {
                                        return FSharpValueOption<PageTriggerEvent>.NewValueSome(PageTriggerEvent.OnBeforeValidateEvent);
                                    }
                                    else
                                    {
                                        bool matchValue_6 = StringComparer.OrdinalIgnoreCase.Equals("OnAfterValidateEvent", name);
                                        if (matchValue_6)
                                        {
                                            return FSharpValueOption<PageTriggerEvent>.NewValueSome(PageTriggerEvent.OnAfterValidateEvent);
                                        }
                                        else
                                        {
                                            bool matchValue_7 = StringComparer.OrdinalIgnoreCase.Equals("OnBeforeActionEvent", name);
                                            if (matchValue_7)
                                            {
                                                return FSharpValueOption<PageTriggerEvent>.NewValueSome(PageTriggerEvent.OnBeforeActionEvent);
                                            }
                                            else
                                            {
                                                bool matchValue_8 = StringComparer.OrdinalIgnoreCase.Equals("OnAfterActionEvent", name);
                                                if (matchValue_8)
                                                {
                                                    return FSharpValueOption<PageTriggerEvent>.NewValueSome(PageTriggerEvent.OnAfterActionEvent);
                                                }
                                                else
                                                {
                                                    // Nothing matched. A null name reaches this point
                                                    // too, since ordinal case-insensitive Equals treats
                                                    // null as unequal to each literal.
                                                    return FSharpValueOption<PageTriggerEvent>.ValueNone;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Tests the open, close and get-record names first and only then the rest. Because the
        /// literals are distinct even ignoring case, the order affects only how many comparisons
        /// run, not which event is returned.
        /// </summary>
        public static FSharpValueOption<PageTriggerEvent> TryParsePageEvent(string name)
        {

            {
                bool matchValue = StringComparer.OrdinalIgnoreCase.Equals("OnOpenPageEvent", name);
                if (matchValue)
                {
                    return FSharpValueOption<PageTriggerEvent>.NewValueSome(PageTriggerEvent.OnOpenPageEvent);
                }
                else
                {
                    bool matchValue_1 = StringComparer.OrdinalIgnoreCase.Equals("OnClosePageEvent", name);
                    if (matchValue_1)
                    {
                        return FSharpValueOption<PageTriggerEvent>.NewValueSome(PageTriggerEvent.OnClosePageEvent);
                    }
                    else
                    {
                        // OnAfterGetCurrRecordEvent is tested before OnAfterGetRecordEvent, but
                        // whole-string equality keeps them from matching each other, so
                        // "OnAfterGetRecordEvent" never resolves to the current-record case.
                        bool matchValue_2 = StringComparer.OrdinalIgnoreCase.Equals("OnAfterGetCurrRecordEvent", name);
                        if (matchValue_2)
                        {
                            return FSharpValueOption<PageTriggerEvent>.NewValueSome(PageTriggerEvent.OnAfterGetCurrRecordEvent);
                        }
                        else
                        {
                            bool matchValue_3 = StringComparer.OrdinalIgnoreCase.Equals("OnAfterGetRecordEvent", name);
                            if (matchValue_3)
                            {
                                return FSharpValueOption<PageTriggerEvent>.NewValueSome(PageTriggerEvent.OnAfterGetRecordEvent);
                            }
                            else
                            {
                                // Anything the four checks above miss goes to the extended
                                // matcher. A new event needs a literal in one of the two methods
                                // and a case in ToPageTriggerName for its name to round-trip.
                                return TryParseExtendedPageEvent(name, null);
                            }
                        }
                    }
                }
            }

        }

        public static PageTriggerEvent ParsePageEvent(string name)
        {

            {
                FSharpValueOption<PageTriggerEvent> matchValue = TryParsePageEvent(name);
                // Tag 0 is ValueNone; any other tag carries the parsed event in Item.
                bool matchValue_1 = matchValue.Tag == 0;
                if (!matchValue_1)
                {
                    return matchValue.Item;
                }
                else
                {
                    // Throws a plain Exception naming the rejected text. Callers that expect
                    // unknown input should use TryParsePageEvent instead.
                    throw new Exception($"No such page trigger event: {name}");
                }
            }

        }

        /// <summary>
        /// True for exactly the before- and after-validate events, the same pair that
        /// IsOtherPageEvent excludes first.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 0 })]
        public static bool IsValidationPageEvent(PageTriggerEvent a)
        {
            switch (a)
            {
                case PageTriggerEvent.OnBeforeValidateEvent:
                case PageTriggerEvent.OnAfterValidateEvent:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// True for exactly the before- and after-action events, the second pair that
        /// IsOtherPageEvent excludes.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 0 })]
        public static bool IsActionPageEvent(PageTriggerEvent a)
        {
            switch (a)
            {
                case PageTriggerEvent.OnBeforeActionEvent:
                case PageTriggerEvent.OnAfterActionEvent:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns true when the event is in neither the validation pair nor the action pair. For
        /// example, OnOpenPageEvent fails both tests and so gives true, while OnAfterActionEvent
        /// passes the action test and so gives false. The two switches repeat the case lists of
        /// IsValidationPageEvent and IsActionPageEvent instead of calling them, so a change to
        /// either group must be copied here as well.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 0 })]
        public static bool IsOtherPageEvent(PageTriggerEvent a)
        {

            {
                bool isValidation;
                switch (a)
                {
                    case PageTriggerEvent.OnBeforeValidateEvent:
                    case PageTriggerEvent.OnAfterValidateEvent:
                        isValidation = true;
                        break;
                    default:
                        isValidation = false;
                        break;
                }

                // Validation events are ruled out before the action test runs; the order does not
                // change the result, since the two pairs do not overlap.
                if (isValidation)
                {
                    return false;
                }
                else
                {
                    bool isAction;
                    switch (a)
                    {
                        case PageTriggerEvent.OnBeforeActionEvent:
                        case PageTriggerEvent.OnAfterActionEvent:
                            isAction = true;
                            break;
                        default:
                            isAction = false;
                            break;
                    }

                    // Falling through both switches counts as other and returns true; this
                    // includes values outside the named cases.
                    if (!isAction)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

        }
    }
}
