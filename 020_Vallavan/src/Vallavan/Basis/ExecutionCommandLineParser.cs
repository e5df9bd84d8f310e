/*
 * Turns colon-separated command-line arguments into behaviors attached to execution points, such
 * as beep, log, fail, fixed or random delay, random fail and process exit, and reports each
 * malformed argument as an error value instead of throwing. TryParseArg splits one argument and
 * tries keyword matchers in a fixed chain: beep and log, then ParseLogOrFailArgs,
 * ParseFailOrDelayArgs, ParseDelayAllArgs and finally ParseFailAllArgs, which yields an empty
 * sequence when nothing matched. Commands matched by MatchLogAll, MatchDelayAllRandom and
 * MatchFailAllRandom repeat one behavior for every point in xpoints. TryParseArgs concatenates the
 * results for all arguments, and TryParseArgsStructured folds them into either a map from point to
 * behavior list or a list of errors. The static properties read their values from
 * ParserStateHolder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using App.Commands;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// Parses the execution commands that can be specified over the command-line.
/// </summary>
public static partial class ExecutionCommandLineParser
{
    /// <summary>
    /// Gets a dictionary of command-names and the Execution type that they key translates into.
    /// </summary>
    public static ConsoleCommandNameMatcher<ExecutionCommand> matcher => ParserStateHolder.matcher;

    /// <summary>
    /// Accepts only values in the closed range 0 to 1 and returns null, which is how an F# None is
    /// represented, for anything else; MaybeNull tells callers to expect that.
    /// </summary>
    [return: MaybeNull]
    public static FSharpOption<double> ParseProbability(string str)
    {
        var value = InvariantCultureStringActivePatterns.ParseDouble(str);

        // For example "0.25" gives Some(0.25), while "1.5" and "-0.1" give null; a NaN also gives
        // null because both comparisons are false for it.
        return value is not null && value.Value >= 0 && value.Value <= 1 ? FSharpOption<double>.Some(value.Value) : null;
    }

    /// <summary>
    /// The point list that the "all" commands repeat their behavior over; results come out in the
    /// order of this list.
    /// </summary>
    public static FSharpList<ExecutionPoint> xpoints => ParserStateHolder.xpoints;
    public static string HelpText => ParserStateHolder.HelpText;

    /// <summary>
    /// None of these members hold state in this class; each one reads the matching member of
    /// ParserStateHolder on every access.
    /// </summary>
    internal static StringBuilder HelpBlockOne => ParserStateHolder.HelpBlockOne;
    internal static StringBuilder HelpBlockTwo => ParserStateHolder.HelpBlockTwo;
    internal static StringBuilder HelpBlockThree => ParserStateHolder.HelpBlockThree;
    internal static StringBuilder HelpBlockFour => ParserStateHolder.HelpBlockFour;
    internal static StringBuilder HelpBlockFive => ParserStateHolder.HelpBlockFive;
    internal static StringBuilder HelpBlockSix => ParserStateHolder.HelpBlockSix;
    internal static StringBuilder HelpBlockSeven => ParserStateHolder.HelpBlockSeven;
    internal static StringBuilder HelpBlockEight => ParserStateHolder.HelpBlockEight;
    internal static StringBuilder HelpBlockNine => ParserStateHolder.HelpBlockNine;
    internal static StringBuilder HelpBlockTen => ParserStateHolder.HelpBlockTen;
    internal static StringBuilder HelpBlockEleven => ParserStateHolder.HelpBlockEleven;
    internal static StringBuilder HelpBlockTwelve => ParserStateHolder.HelpBlockTwelve;
    internal static StringBuilder HelpBlockThirteen => ParserStateHolder.HelpBlockThirteen;
    internal static StringBuilder HelpBlockFourteen => ParserStateHolder.HelpBlockFourteen;
    internal static StringBuilder HelpBlockFifteen => ParserStateHolder.HelpBlockFifteen;
    internal static StringBuilder HelpBlockSixteen => ParserStateHolder.HelpBlockSixteen;
    internal static StringBuilder HelpBlockSeventeen => ParserStateHolder.HelpBlockSeventeen;
    internal static StringBuilder HelpBlockEighteen => ParserStateHolder.HelpBlockEighteen;
    internal static StringBuilder HelpBlockNineteen => ParserStateHolder.HelpBlockNineteen;
    internal static FSharpList<StringPair<string, string>> CommandAliases => ParserStateHolder.CommandAliases;
    internal static Tababular.TableFormatter HelpTableFormatter => ParserStateHolder.HelpTableFormatter;
    internal static string UsageSummary => ParserStateHolder.UsageSummary;
    internal static StringBuilder ReportBlockOne => ParserStateHolder.ReportBlockOne;
    internal static StringBuilder ReportBlockTwo => ParserStateHolder.ReportBlockTwo;
    internal static StringBuilder ReportBlockThree => ParserStateHolder.ReportBlockThree;
    internal static StringBuilder ReportBlockFour => ParserStateHolder.ReportBlockFour;
    internal static StringBuilder ReportBlockFive => ParserStateHolder.ReportBlockFive;
    internal static ExecutionPoint[] AllPoints => ParserStateHolder.AllPoints;
    internal static IEnumerable<IndexedPoint<int, ExecutionPoint>> IndexedPoints => ParserStateHolder.IndexedPoints;
    internal static FSharpFunc<ExecutionPoint, IndexedPoint<int, ExecutionPoint>> PointToIndexedMapper => ParserStateHolder.PointToIndexedMapper;
    internal static ExecutionPoint[] SelectedPoints => ParserStateHolder.SelectedPoints;
    internal static Tababular.TableFormatter ResultTableFormatter => ParserStateHolder.ResultTableFormatter;
    internal static string ErrorText => ParserStateHolder.ErrorText;
    internal static StringBuilder TraceBuffer => ParserStateHolder.TraceBuffer;

    /// <summary>
    /// Handles the fields after the log keyword, so rest starts with the point, and yields exactly
    /// one result, Ok or Error.
    /// </summary>
    internal static IEnumerable<FSharpResult<Tuple<ExecutionPoint, ExecutionBehavior>, ExecutionArgumentParseError>> ParseLogArgs(string arg, FSharpList<string> rest, Unit _ = default)
    {
        // On an F# list, a non-null TailOrNull means the list is non-empty, and
        // TailOrNull.TailOrNull being null means the tail is the empty list. These checks pin the
        // argument to an exact field count, so any extra or missing field falls through to the
        // error.
        if (rest.TailOrNull is not null
        && ParseExecutionPoint(rest.HeadOrDefault) is { Value: var point }
        && rest.TailOrNull.TailOrNull is not null)
        {
            var next = rest.TailOrNull;

            // The form point:level, with nothing after the level, logs without a stack trace
            // (false).
            if (InvariantCultureStringActivePatterns.ParseLogLevel(next.HeadOrDefault) is { Value: var parsed_ll }
            && next.TailOrNull.TailOrNull is null)
            {
                return SeqModule.Singleton(FSharpResult<Tuple<ExecutionPoint, ExecutionBehavior>, ExecutionArgumentParseError>.NewOk(Tuple.Create(point, ExecutionBehavior.NewLog(parsed_ll, false))));
            }
            else if (InvariantCultureStringActivePatterns.ParseLogLevel(next.HeadOrDefault) is { Value: var ll_inc_st }
            && next.TailOrNull.TailOrNull is not null)
            {
                // The form point:level:bool, where the bool field becomes the second argument of
                // NewLog; a fifth field or an unparsable bool ends in the error below.
                var last = next.TailOrNull;

                if (InvariantCultureStringActivePatterns.ParseBool(last.HeadOrDefault) is { Value: var parsed_ll_incl_st }
                && last.TailOrNull.TailOrNull is null)
                {
                    return SeqModule.Singleton(FSharpResult<Tuple<ExecutionPoint, ExecutionBehavior>, ExecutionArgumentParseError>.NewOk(Tuple.Create(point, ExecutionBehavior.NewLog(ll_inc_st, parsed_ll_incl_st))));
                }
            }
        }

        // The error carries the whole original argument, not just the failing field, together with
        // the command it was meant to be.
        return SeqModule.Singleton(FSharpResult<Tuple<ExecutionPoint, ExecutionBehavior>, ExecutionArgumentParseError>.NewError(new ExecutionArgumentParseError(arg, ExecutionCommand.Log)));
    }

    /// <summary>
    /// Expects rest to be exactly point:min:max, starting after the delay-random keyword, and
    /// yields a single result.
    /// </summary>
    internal static IEnumerable<FSharpResult<Tuple<ExecutionPoint, ExecutionBehavior>, ExecutionArgumentParseError>> ParseRandomDelayArgs(string arg, FSharpList<string> rest, Unit _ = default)
    {
        // The range must be non-empty and non-negative: min equal to max, min greater than max or
        // a negative min all fail, while a zero min with a larger max is accepted.
        if (rest.TailOrNull is not null
        && ParseExecutionPoint(rest.HeadOrDefault) is { Value: var point }
        && rest.TailOrNull.TailOrNull is not null
        && InvariantCultureStringActivePatterns.ParseTimeSpan(rest.TailOrNull.HeadOrDefault) is { Value: var minValue }
        && rest.TailOrNull.TailOrNull.TailOrNull is not null
        && InvariantCultureStringActivePatterns.ParseTimeSpan(rest.TailOrNull.TailOrNull.HeadOrDefault) is { Value: var maxValue }
        && rest.TailOrNull.TailOrNull.TailOrNull.TailOrNull is null
        && minValue < maxValue
        && minValue >= TimeSpan.Zero)
        {
            return SeqModule.Singleton(FSharpResult<Tuple<ExecutionPoint, ExecutionBehavior>, ExecutionArgumentParseError>.NewOk(Tuple.Create(point, ExecutionBehavior.NewRandomDelay(minValue, maxValue))));
        }

        return SeqModule.Singleton(FSharpResult<Tuple<ExecutionPoint, ExecutionBehavior>, ExecutionArgumentParseError>.NewError(new ExecutionArgumentParseError(arg, ExecutionCommand.DelayRnd)));
    }

    /// <summary>
    /// The last link in the keyword chain. It receives the full field list, keyword included, and
    /// an argument that matches none of its keywords yields no result at all, neither Ok nor Error,
    /// so it is silently ignored.
    /// </summary>
    internal static IEnumerable<FSharpResult<Tuple<ExecutionPoint, ExecutionBehavior>, ExecutionArgumentParseError>> ParseFailAllArgs(string arg, FSharpList<string> matchValue, Unit _ = default)
    {
        if (matchValue.TailOrNull is not null
        && MatchFailAllRandom(matchValue.HeadOrDefault) is not null)
        {
            var next = matchValue.TailOrNull;

            // Exactly one field, a probability, must follow the keyword; ParseProbability has
            // already rejected values outside 0 to 1.
            if (next.TailOrNull is not null
            && ParseProbability(next.HeadOrDefault) is { Value: var probability }
            && next.TailOrNull.TailOrNull is null)
            {
                // Yields one Ok per entry in xpoints, so an argument like keyword:0.3 with N
                // points produces N RandomFail(0.3) results.
                return from point in xpoints
                       select FSharpResult<Tuple<ExecutionPoint, ExecutionBehavior>, ExecutionArgumentParseError>.NewOk(Tuple.Create(point, ExecutionBehavior.NewRandomFail(probability)));
            }

            // Reported as FailAllRnd.
            return SeqModule.Singleton(FSharpResult<Tuple<ExecutionPoint, ExecutionBehavior>, ExecutionArgumentParseError>.NewError(new ExecutionArgumentParseError(arg, ExecutionCommand.FailAllRnd)));
        }
        else if (matchValue.TailOrNull is not null
        && MatchExit(matchValue.HeadOrDefault) is not null)
        {
            var next = matchValue.TailOrNull;

            // The exit form takes exactly point:code, where the code must parse as an int.
            if (next.TailOrNull is not null
            && ParseExecutionPoint(next.HeadOrDefault) is { Value: var parsed }
            && next.TailOrNull.TailOrNull is not null
            && InvariantCultureStringActivePatterns.ParseInt(next.TailOrNull.HeadOrDefault) is { Value: var int_process_code }
            && next.TailOrNull.TailOrNull.TailOrNull is null)
            {
                var point = parsed;
                var process_code = int_process_code;

                return SeqModule.Singleton(FSharpResult<Tuple<ExecutionPoint, ExecutionBehavior>, ExecutionArgumentParseError>.NewOk(Tuple.Create(point, ExecutionBehavior.NewProcessExit(process_code))));
            }

            // Reported with ExecutionCommand.Fail.
            return SeqModule.Singleton(FSharpResult<Tuple<ExecutionPoint, ExecutionBehavior>, ExecutionArgumentParseError>.NewError(new ExecutionArgumentParseError(arg, ExecutionCommand.Fail)));
        }

        // Nothing matched any keyword in the chain, so this argument contributes nothing to the
        // results.
        return SeqModule.Empty<FSharpResult<Tuple<ExecutionPoint, ExecutionBehavior>, ExecutionArgumentParseError>>();
    }

    /// <summary>
    /// Handles the delay-all-random keyword and passes any other argument on to ParseFailAllArgs
    /// unchanged.
    /// </summary>
    internal static IEnumerable<FSharpResult<Tuple<ExecutionPoint, ExecutionBehavior>, ExecutionArgumentParseError>> ParseDelayAllArgs(string arg, FSharpList<string> matchValue, Unit _ = default)
    {
        if (matchValue.TailOrNull is not null
        && MatchDelayAllRandom(matchValue.HeadOrDefault) is not null)
        {
            var next = matchValue.TailOrNull;

            // Exactly two fields follow the keyword, min and max, with the same range rule as
            // ParseRandomDelayArgs: min must be non-negative and strictly less than max.
            if (next.TailOrNull is not null
            && InvariantCultureStringActivePatterns.ParseTimeSpan(next.HeadOrDefault) is { Value: var minValue }
            && next.TailOrNull.TailOrNull is not null
            && InvariantCultureStringActivePatterns.ParseTimeSpan(next.TailOrNull.HeadOrDefault) is { Value: var maxValue }
            && next.TailOrNull.TailOrNull.TailOrNull is null
            && minValue < maxValue
            && minValue >= TimeSpan.Zero)
            {
                var fast = minValue;
                var slow = maxValue;

                // Like the fail-all case, this repeats one RandomDelay behavior across every point
                // in xpoints.
                return from point in xpoints
                       select FSharpResult<Tuple<ExecutionPoint, ExecutionBehavior>, ExecutionArgumentParseError>.NewOk(Tuple.Create(point, ExecutionBehavior.NewRandomDelay(fast, slow)));
            }

            return SeqModule.Singleton(FSharpResult<Tuple<ExecutionPoint, ExecutionBehavior>, ExecutionArgumentParseError>.NewError(new ExecutionArgumentParseError(arg, ExecutionCommand.DelayAllRnd)));
        }

        // The full list, keyword included, is passed on so the next parser can test its own
        // keywords against the head.
        return ParseFailAllArgs(arg, matchValue, default);
    }

    /// <summary>
    /// Tries random fail, fixed delay and random delay, in that order, and passes anything else on
    /// to ParseDelayAllArgs.
    /// </summary>
    internal static IEnumerable<FSharpResult<Tuple<ExecutionPoint, ExecutionBehavior>, ExecutionArgumentParseError>> ParseFailOrDelayArgs(string arg, FSharpList<string> matchValue, Unit _ = default)
    {
        if (matchValue.TailOrNull is not null
        && MatchFailRandom(matchValue.HeadOrDefault) is not null)
        {
            var next = matchValue.TailOrNull;

            // Random fail takes exactly point:probability.
            if (next.TailOrNull is not null
            && ParseExecutionPoint(next.HeadOrDefault) is { Value: var parsed }
            && next.TailOrNull.TailOrNull is not null
            && ParseProbability(next.TailOrNull.HeadOrDefault) is { Value: var value }
            && next.TailOrNull.TailOrNull.TailOrNull is null)
            {
                var point = parsed;
                var probability = value;

                return SeqModule.Singleton(FSharpResult<Tuple<ExecutionPoint, ExecutionBehavior>, ExecutionArgumentParseError>.NewOk(Tuple.Create(point, ExecutionBehavior.NewRandomFail(probability))));
            }

            // Reported as FailRnd.
            return SeqModule.Singleton(FSharpResult<Tuple<ExecutionPoint, ExecutionBehavior>, ExecutionArgumentParseError>.NewError(new ExecutionArgumentParseError(arg, ExecutionCommand.FailRnd)));
        }
        else if (matchValue.TailOrNull is not null
        && MatchDelay(matchValue.HeadOrDefault) is not null)
        {
            var next = matchValue.TailOrNull;

            // Fixed delay takes exactly point:duration, with no range check on the duration.
            if (next.TailOrNull is not null
            && ParseExecutionPoint(next.HeadOrDefault) is { Value: var parsed }
            && next.TailOrNull.TailOrNull is not null
            && InvariantCultureStringActivePatterns.ParseTimeSpan(next.TailOrNull.HeadOrDefault) is { Value: var time_span_parse }
            && next.TailOrNull.TailOrNull.TailOrNull is null)
            {
                var point = parsed;
                var timeToWait = time_span_parse;

                return SeqModule.Singleton(FSharpResult<Tuple<ExecutionPoint, ExecutionBehavior>, ExecutionArgumentParseError>.NewOk(Tuple.Create(point, ExecutionBehavior.NewDelay(timeToWait))));
            }

            return SeqModule.Singleton(FSharpResult<Tuple<ExecutionPoint, ExecutionBehavior>, ExecutionArgumentParseError>.NewError(new ExecutionArgumentParseError(arg, ExecutionCommand.Delay)));
        }
        else if (matchValue.TailOrNull is not null
        && MatchDelayRandom(matchValue.HeadOrDefault) is not null)
        {
            var next = matchValue.TailOrNull;

            // Only the keyword is stripped here; ParseRandomDelayArgs does its own field-count and
            // range checks and reports errors as DelayRnd.
            return ParseRandomDelayArgs(arg, next, default);
        }

        // Reached only when none of the three keywords matched the head.
        return ParseDelayAllArgs(arg, matchValue, default);
    }

    /// <summary>
    /// The first link after beep and log: tries log-all and fail, and passes anything else on to
    /// ParseFailOrDelayArgs.
    /// </summary>
    internal static IEnumerable<FSharpResult<Tuple<ExecutionPoint, ExecutionBehavior>, ExecutionArgumentParseError>> ParseLogOrFailArgs(string arg, FSharpList<string> matchValue, Unit _ = default)
    {
        if (matchValue.TailOrNull is not null
        && MatchLogAll(matchValue.HeadOrDefault) is not null)
        {
            var next = matchValue.TailOrNull;

            // Log-all with only a level logs without stack traces at every point.
            if (next.TailOrNull is not null
            && InvariantCultureStringActivePatterns.ParseLogLevel(next.HeadOrDefault) is { Value: var parsed }
            && next.TailOrNull.TailOrNull is null)
            {
                var ll = parsed;

                return from point in xpoints
                       select FSharpResult<Tuple<ExecutionPoint, ExecutionBehavior>, ExecutionArgumentParseError>.NewOk(Tuple.Create(point, ExecutionBehavior.NewLog(ll, false)));
            }
            else if (next.TailOrNull is not null
            && InvariantCultureStringActivePatterns.ParseLogLevel(next.HeadOrDefault) is { Value: var parsedLL }
            && next.TailOrNull.TailOrNull is not null
            && InvariantCultureStringActivePatterns.ParseBool(next.TailOrNull.HeadOrDefault) is { Value: var inc_stck_trc }
            && next.TailOrNull.TailOrNull.TailOrNull is null)
            {
                var ll_ll = parsedLL;
                var inc_stck_trc_ll = inc_stck_trc;

                // Log-all with a level and a bool passes the bool on to NewLog for every point in
                // xpoints.
                return from point in xpoints
                       select FSharpResult<Tuple<ExecutionPoint, ExecutionBehavior>, ExecutionArgumentParseError>.NewOk(Tuple.Create(point, ExecutionBehavior.NewLog(ll_ll, inc_stck_trc_ll)));
            }

            // Reached when the log-all keyword matched but the fields after it had neither of the
            // two accepted shapes.
            return SeqModule.Singleton(FSharpResult<Tuple<ExecutionPoint, ExecutionBehavior>, ExecutionArgumentParseError>.NewError(new ExecutionArgumentParseError(arg, ExecutionCommand.LogAll)));
        }
        else if (matchValue.TailOrNull is not null
        && MatchFail(matchValue.HeadOrDefault) is not null)
        {
            var next = matchValue.TailOrNull;

            // Fail takes exactly one field, the point, and uses the shared ExecutionBehavior.Fail
            // value.
            if (next.TailOrNull is not null
            && ParseExecutionPoint(next.HeadOrDefault) is { Value: var parsed }
            && next.TailOrNull.TailOrNull is null)
            {
                var point = parsed;

                return SeqModule.Singleton(FSharpResult<Tuple<ExecutionPoint, ExecutionBehavior>, ExecutionArgumentParseError>.NewOk(Tuple.Create(point, ExecutionBehavior.Fail)));
            }

            return SeqModule.Singleton(FSharpResult<Tuple<ExecutionPoint, ExecutionBehavior>, ExecutionArgumentParseError>.NewError(new ExecutionArgumentParseError(arg, ExecutionCommand.Fail)));
        }

        // Neither keyword matched, so the rest of the chain decides.
        return ParseFailOrDelayArgs(arg, matchValue, default);
    }

    /// <summary>
    /// A method to try to parse a single commandline argument.
    /// At this point, the 0th argument should NOT be passed into here.
    /// </summary>
    /// <param name="arg">The 1 .. {n} commandline arg to parse</param>
    [SuppressMessage("Style", "IDE0011:Add braces", Justification = "<Pending>")]
    public static IEnumerable<FSharpResult<Tuple<ExecutionPoint, ExecutionBehavior>, ExecutionArgumentParseError>> TryParseArg(string arg)
    {
        // Every colon starts a new field, so no single field can itself contain a colon. Split
        // always returns at least one element, so x is never empty even for an empty argument.
        var x = ArrayModule.ToList(arg.Split(":"));
        {
            // Beep takes exactly beep:point; any other shape yields one Error tagged Beep.
            if (x.TailOrNull is not null
            && MatchBeep(x.HeadOrDefault) is not null)
            {
                var next_one = x.TailOrNull;

                if (next_one.TailOrNull is not null
                && ParseExecutionPoint(next_one.HeadOrDefault) is { Value: var et }
                && next_one.TailOrNull.TailOrNull is null)
                {
                    yield return FSharpResult<Tuple<ExecutionPoint, ExecutionBehavior>, ExecutionArgumentParseError>.NewOk(Tuple.Create(et, ExecutionBehavior.Beep));
                }
                else
                {
                    yield return FSharpResult<Tuple<ExecutionPoint, ExecutionBehavior>, ExecutionArgumentParseError>.NewError(new ExecutionArgumentParseError(arg, ExecutionCommand.Beep));
                }
            }
            else if (x.TailOrNull is not null
            && MatchLog(x.HeadOrDefault) is not null)
            {
                var next_one = x.TailOrNull;

                // Only the keyword is stripped; ParseLogArgs expects the point to be the first
                // field.
                foreach (var element in ParseLogArgs(arg, next_one, default))
                {
                    yield return element;
                }
            }
            else
            {
                // The full list is passed on so the chained parsers can match the keyword
                // themselves.
                foreach (var element in ParseLogOrFailArgs(arg, x, default))
                {
                    yield return element;
                }
            }
        }
    }

    /// <summary>
    /// A method to try to parse an arguments array.
    /// </summary>
    public static IEnumerable<FSharpResult<Tuple<ExecutionPoint, ExecutionBehavior>, ExecutionArgumentParseError>> TryParseArgs(string[] args)
    {
        // Lazy like TryParseArg: no argument is parsed until the caller enumerates, and results
        // keep argument order, with an "all" argument expanding in place to one result per point.
        foreach (var arg in args)
        {
            foreach (var element in TryParseArg(arg))
            {
                yield return element;
            }
        }
    }

    /// <summary>
    /// A method to try to parse an arguments array and return back a result-based Map of all the results mapped by ExecutionPoint (ExecutionBehavior list), or a list of errors.
    /// </summary>
    [SuppressMessage("Style", "IDE0011:Add braces", Justification = "<Pending>")]
    public static FSharpResult<FSharpMap<ExecutionPoint, FSharpList<ExecutionBehavior>>, FSharpList<ExecutionArgumentParseError>> TryParseArgsStructured(string[] args)
    {
        // Reversing first means that consing each item onto the front while walking the list
        // restores the original argument order for both errors and behaviors.
        var q = ListModule.Reverse(SeqModule.ToList(TryParseArgs(args)));

        var map = MapModule.Empty<ExecutionPoint, FSharpList<ExecutionBehavior>>();
        var errors = FSharpList<ExecutionArgumentParseError>.Empty;
        var x_q = q;

        // Walks the reversed list until it reaches the empty list, whose TailOrNull is null.
        while (x_q.TailOrNull is not null)
        {
            var qp = x_q.HeadOrDefault;

            if (qp.IsError)
            {
                // Errors are collected in argument order, and any Ok results seen along the way
                // are kept in the map but dropped if the final result is an Error.
                errors = FSharpList<ExecutionArgumentParseError>.Cons(qp.ErrorValue, errors);
            }
            else
            {
                var value = qp.ResultValue;
                var point = value.Item1;
                var behavior = value.Item2;

                // The first behavior for a point starts a one-element list, and later ones are
                // consed in front of it. Because the walk is reversed, for args fail:P and beep:P
                // the list for P ends up as [Fail; Beep], the same order as the command line.
                if (!map.TryGetValue(point, out var beh))
                {
                    map = map.Add(point, FSharpList<ExecutionBehavior>.Cons(behavior, FSharpList<ExecutionBehavior>.Empty));
                }
                else
                {
                    // Map.Add on an existing key returns a new map with that key's value replaced,
                    // so reassigning map is what keeps the extended list.
                    map = map.Add(point, FSharpList<ExecutionBehavior>.Cons(behavior, beh));
                }
            }

            var x_q_n = x_q;
            x_q = x_q_n.TailOrNull;
        }

        // A single error is enough to discard the whole map; an empty args array, or one whose
        // arguments match no keyword, gives Ok with an empty map.
        return errors.Length > 0
        ? FSharpResult<FSharpMap<ExecutionPoint, FSharpList<ExecutionBehavior>>, FSharpList<ExecutionArgumentParseError>>.NewError(errors)
        : FSharpResult<FSharpMap<ExecutionPoint, FSharpList<ExecutionBehavior>>, FSharpList<ExecutionArgumentParseError>>.NewOk(map);
    }

    /// <summary>
    /// An F# function object, so it can be passed directly wherever F# code expects an
    /// ExecutionPoint -&gt; IndexedPoint function; the single Instance is shared and holds no
    /// state.
    /// </summary>
    [Serializable]
    internal sealed class PointIndexMapper : FSharpFunc<ExecutionPoint, IndexedPoint<int, ExecutionPoint>>
    {
        internal static readonly PointIndexMapper Instance = new();

        public override IndexedPoint<int, ExecutionPoint> Invoke(ExecutionPoint xp)
        {
            // Pairs each point with its int conversion, so the index is derived from the point
            // itself and not from its position in any list.
            return new IndexedPoint<int, ExecutionPoint>((int)xp, xp);
        }
    }
}
