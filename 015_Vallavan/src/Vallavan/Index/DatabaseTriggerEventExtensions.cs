/*
 * Converts DatabaseTriggerEvent values to their trigger names and parses those names back.
 * ToDatabaseTriggerName spells each of the ten named cases without the Event suffix, and
 * ToDatabaseEventName adds it. Parsing accepts only the suffixed spelling, compared with ordinal
 * case-insensitive equality. TryParseDatabaseEvent tests OnBeforeInsertEvent itself and hands
 * every other name to TryParseExtendedDatabaseEvent, which covers the remaining nine, while
 * ParseDatabaseEvent turns a miss into an exception. Because each parse string is a trigger name
 * plus Event, ParseDatabaseEvent(ToDatabaseEventName(e)) returns e for every named case.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

namespace Vallavan.Index
{
    /// <summary>
    /// AutoOpen makes these functions available unqualified wherever F# code opens the
    /// Vallavan.Index namespace.
    /// </summary>
    [AutoOpen]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class DatabaseTriggerEventExtensions
    {
        /// <summary>
        /// Builds the suffixed form, which is the exact spelling the parse methods accept. For
        /// example, OnAfterDeleteEvent gives "OnAfterDelete" + "Event" = "OnAfterDeleteEvent".
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 0 })]
        public static string ToDatabaseEventName(DatabaseTriggerEvent a)
        {
            return $"{ToDatabaseTriggerName(a)}Event";
        }

        /// <summary>
        /// Returns the trigger name with no Event suffix. TryParseDatabaseEvent does not accept
        /// this form because it wants the suffixed one.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 0 })]
        public static string ToDatabaseTriggerName(DatabaseTriggerEvent a)
        {
            DatabaseTriggerEvent matchValue = a;
            switch (matchValue)
            {
                case DatabaseTriggerEvent.OnAfterDeleteEvent:
                    return "OnAfterDelete";
                case DatabaseTriggerEvent.OnAfterInsertEvent:
                    return "OnAfterInsert";
                case DatabaseTriggerEvent.OnAfterModifyEvent:
                    return "OnAfterModify";
                case DatabaseTriggerEvent.OnAfterRenameEvent:
                    return "OnAfterRename";
                case DatabaseTriggerEvent.OnAfterValidateEvent:
                    return "OnAfterValidate";
                case DatabaseTriggerEvent.OnBeforeDeleteEvent:
                    return "OnBeforeDelete";
                case DatabaseTriggerEvent.OnBeforeInsertEvent:
                    return "OnBeforeInsert";
                case DatabaseTriggerEvent.OnBeforeModifyEvent:
                    return "OnBeforeModify";
                case DatabaseTriggerEvent.OnBeforeRenameEvent:
                    return "OnBeforeRename";
                case DatabaseTriggerEvent.OnBeforeValidateEvent:
                    return "OnBeforeValidate";
                // Only a value outside the ten named cases, such as an integer cast to the enum,
                // reaches this branch, and it throws MatchFailureException rather than returning a
                // fallback name.
                default:
                    throw new Microsoft.FSharp.Core.MatchFailureException("C:\\workspace\\repos\\vallavan-prism\\PrismForAL\\src\\Index\\DatabaseTriggerEvent.fs", 25, 18);
            }
        }

        /// <summary>
        /// Matches the nine events other than OnBeforeInsertEvent; the unit argument is not read.
        /// Names are tried in a fixed order and the first ordinal case-insensitive match wins, so
        /// "onaftermodifyevent" gives OnAfterModifyEvent.
        /// </summary>
        internal static FSharpValueOption<DatabaseTriggerEvent> TryParseExtendedDatabaseEvent(string name, Unit unitVar)
        {

            {
                bool matchValue = StringComparer.OrdinalIgnoreCase.Equals("OnBeforeModifyEvent", name);
                if (matchValue)
                {
                    return FSharpValueOption<DatabaseTriggerEvent>.NewValueSome(DatabaseTriggerEvent.OnBeforeModifyEvent);
                }
                else
                {
                    bool matchValue_1 = StringComparer.OrdinalIgnoreCase.Equals("OnBeforeDeleteEvent", name);
                    if (matchValue_1)
                    {
                        return FSharpValueOption<DatabaseTriggerEvent>.NewValueSome(DatabaseTriggerEvent.OnBeforeDeleteEvent);
                    }
                    else
                    {
                        bool matchValue_2 = StringComparer.OrdinalIgnoreCase.Equals("OnBeforeRenameEvent", name);
                        if (matchValue_2)
                        {
                            return FSharpValueOption<DatabaseTriggerEvent>.NewValueSome(DatabaseTriggerEvent.OnBeforeRenameEvent);
                        }
                        else
                        {
                            bool matchValue_3 = StringComparer.OrdinalIgnoreCase.Equals("OnBeforeValidateEvent", name);
                            if (matchValue_3)
                            {
                                return FSharpValueOption<DatabaseTriggerEvent>.NewValueSome(DatabaseTriggerEvent.OnBeforeValidateEvent);
                            }
                            else
                            {
                                bool matchValue_4 = StringComparer.OrdinalIgnoreCase.Equals("OnAfterInsertEvent", name);
                                if (matchValue_4)
                                {
                                    return FSharpValueOption<DatabaseTriggerEvent>.NewValueSome(DatabaseTriggerEvent.OnAfterInsertEvent);
                                }
                                else
                                {
                                    bool matchValue_5 = StringComparer.OrdinalIgnoreCase.Equals("OnAfterModifyEvent", name);
                                    if (matchValue_5)
                                    {
                                        return FSharpValueOption<DatabaseTriggerEvent>.NewValueSome(DatabaseTriggerEvent.OnAfterModifyEvent);
                                    }
                                    else
                                    {
                                        bool matchValue_6 = StringComparer.OrdinalIgnoreCase.Equals("OnAfterDeleteEvent", name);
                                        if (matchValue_6)
                                        {
                                            return FSharpValueOption<DatabaseTriggerEvent>.NewValueSome(DatabaseTriggerEvent.OnAfterDeleteEvent);
                                        }
                                        else
                                        {
                                            bool matchValue_7 = StringComparer.OrdinalIgnoreCase.Equals("OnAfterRenameEvent", name);
                                            if (matchValue_7)
                                            {
                                                return FSharpValueOption<DatabaseTriggerEvent>.NewValueSome(DatabaseTriggerEvent.OnAfterRenameEvent);
                                            }
                                            else
                                            {
                                                bool matchValue_8 = StringComparer.OrdinalIgnoreCase.Equals("OnAfterValidateEvent", name);
                                                if (matchValue_8)
                                                {
                                                    return FSharpValueOption<DatabaseTriggerEvent>.NewValueSome(DatabaseTriggerEvent.OnAfterValidateEvent);
                                                }
                                                else
                                                {
                                                    // No case matched. A null name also ends here,
                                                    // because OrdinalIgnoreCase.Equals reports it
                                                    // unequal to every literal, so the caller sees
                                                    // ValueNone rather than an exception.
                                                    return FSharpValueOption<DatabaseTriggerEvent>.ValueNone;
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
        /// Public entry for parsing. A name without the Event suffix, such as "OnBeforeInsert",
        /// matches nothing and returns ValueNone.
        /// </summary>
        public static FSharpValueOption<DatabaseTriggerEvent> TryParseDatabaseEvent(string name)
        {

            {
                bool matchValue = StringComparer.OrdinalIgnoreCase.Equals("OnBeforeInsertEvent", name);
                if (matchValue)
                {
                    return FSharpValueOption<DatabaseTriggerEvent>.NewValueSome(DatabaseTriggerEvent.OnBeforeInsertEvent);
                }
                else
                {
                    // Every name other than OnBeforeInsertEvent goes through the extended matcher.
                    // A new event therefore needs its literal in one of the two methods and a case
                    // in ToDatabaseTriggerName for the round trip to keep holding.
                    return TryParseExtendedDatabaseEvent(name, null);
                }
            }

        }

        public static DatabaseTriggerEvent ParseDatabaseEvent(string name)
        {

            {
                FSharpValueOption<DatabaseTriggerEvent> matchValue = TryParseDatabaseEvent(name);
                // Tag 0 is ValueNone, so the negation selects the found case and returns its Item.
                bool matchValue_1 = matchValue.Tag == 0;
                if (!matchValue_1)
                {
                    return matchValue.Item;
                }
                else
                {
                    // Unknown names, null included, throw a plain Exception whose message carries
                    // the rejected text; use TryParseDatabaseEvent to avoid the throw.
                    throw new Exception($"No such database trigger event: {name}");
                }
            }

        }

        /// <summary>
        /// True only for OnBeforeValidateEvent and OnAfterValidateEvent; every other value,
        /// including unnamed ones, gives false.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 0 })]
        public static bool IsDatabaseValidationEvent(DatabaseTriggerEvent a)
        {
            switch (a)
            {
                case DatabaseTriggerEvent.OnBeforeValidateEvent:
                case DatabaseTriggerEvent.OnAfterValidateEvent:
                    return true;
                default:
                    return false;
            }
        }
    }
}
