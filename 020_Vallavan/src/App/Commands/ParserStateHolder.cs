/*
 * Builds, once at type initialisation, everything the execution-point command line needs. It lists
 * every ExecutionPoint and turns the ExecutionCommand union cases into a name-to-command matcher.
 * It writes the usage summary, the help text and the error text, using a table formatter for the
 * switch and point tables. It also gives an ordering of observed behaviours that compares the case
 * first and then its fields. Every field is assigned in the static constructor, so any later use
 * sees finished values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace App.Commands
{
    /// <summary>
    /// Start-up values of the execution-point command-line parser: the switch matcher, the list of
    /// points and the help text, built once in the static constructor.
    /// </summary>
    internal static class ParserStateHolder
    {
        /// <summary>
        /// Every value of the ExecutionPoint enum, as returned by Enum.GetValues.
        /// </summary>
        internal static readonly ExecutionPoint[] AllPoints;
        /// <summary>
        /// The same points as an F# list.
        /// </summary>
        internal static readonly FSharpList<ExecutionPoint> xpoints;
        /// <summary>
        /// The same array instance as AllPoints, so changing an element through either field shows
        /// in both.
        /// </summary>
        internal static readonly ExecutionPoint[] SelectedPoints;
        internal static readonly FSharpFunc<ExecutionPoint, IndexedPoint<int, ExecutionPoint>> PointToIndexedMapper;
        internal static readonly IEnumerable<IndexedPoint<int, ExecutionPoint>> IndexedPoints;
        /// <summary>
        /// Maps each switch name to its union case, for reading arguments.
        /// </summary>
        internal static readonly ConsoleCommandNameMatcher<ExecutionCommand> matcher;
        /// <summary>
        /// One row per switch, pairing its name with the Effect text; this is the table shown under
        /// "Switches:" in the help.
        /// </summary>
        internal static readonly FSharpList<StringPair<string, string>> CommandAliases;
        internal static readonly Tababular.TableFormatter HelpTableFormatter;
        internal static readonly Tababular.TableFormatter ResultTableFormatter;
        internal static readonly string UsageSummary;
        internal static readonly StringBuilder HelpBlockOne, HelpBlockTwo, HelpBlockThree, HelpBlockFour, HelpBlockFive,
            HelpBlockSix, HelpBlockSeven, HelpBlockEight, HelpBlockNine, HelpBlockTen, HelpBlockEleven, HelpBlockTwelve,
            HelpBlockThirteen, HelpBlockFourteen, HelpBlockFifteen, HelpBlockSixteen, HelpBlockSeventeen,
            HelpBlockEighteen, HelpBlockNineteen;
        /// <summary>
        /// A string snapshot of the help builder once the last block has been appended.
        /// </summary>
        internal static readonly string HelpText;
        internal static readonly StringBuilder ReportBlockOne, ReportBlockTwo, ReportBlockThree, ReportBlockFour, ReportBlockFive;
        /// <summary>
        /// Error text: one line saying the arguments could not be read, followed by the switch
        /// summary.
        /// </summary>
        internal static readonly string ErrorText;
        /// <summary>Collects trace output of the parser; empty at start.</summary>
        internal static readonly StringBuilder TraceBuffer;

        /// <summary>
        /// Structural order of two observed behaviours: by case, then by the fields of the case.
        /// </summary>
        internal static int CompareObservedBehaviors(ObservedExecutionBehavior a, ObservedExecutionBehavior b, Unit _)
        {
            // Tags are compared first, so the casts of b inside the switch match a's case. Two
            // values of different cases are ordered only by tag.
            int c = a.Tag.CompareTo(b.Tag);
            if (c != 0)
                return c;
            switch (a)
            {
                case ObservedExecutionBehavior.Log la:
                    var lb = (ObservedExecutionBehavior.Log)b;
                    // For Log, the first field decides; the stack-trace flag breaks ties.
                    c = la.item1.CompareTo(lb.item1);
                    return c != 0 ? c : la._appendStackTrace.CompareTo(lb._appendStackTrace);
                case ObservedExecutionBehavior.ProcessExit pa:
                    return pa._exitCode.CompareTo(((ObservedExecutionBehavior.ProcessExit)b)._exitCode);
                case ObservedExecutionBehavior.Delay da:
                    // For example, a Delay of 1s compared with a Delay of 2s gives a negative
                    // result.
                    return da._duration.CompareTo(((ObservedExecutionBehavior.Delay)b)._duration);
                // Any other case has no fields to compare, so equal tags mean equal values.
                default:
                    return 0;
            }
        }

        /// <summary>The same order, for the comparer-taking CompareTo; target is obj already cast.</summary>
        internal static int CompareObservedBehaviorsWith(System.Collections.IComparer comp, ObservedExecutionBehavior a, object obj, ObservedExecutionBehavior target, Unit _) =>
            target is null ? 1 : CompareObservedBehaviors(a, target, null);

        /// <summary>The arguments each switch takes after it, separated by ':'.</summary>
        static string Arguments(ExecutionCommand command) =>
            command.Tag switch
            {
                0 => "<point>",
                1 => "<point>:<level>[:<stack trace true|false>]",
                2 => "<level>[:<stack trace true|false>]",
                3 => "<point>",
                4 => "<point>:<probability 0..1>",
                5 => "<probability 0..1>",
                6 => "<point>:<exit code>",
                7 => "<point>:<time>",
                8 => "<point>:<min time>:<max time>",
                _ => "<min time>:<max time>",
            };

        /// <summary>What each switch does.</summary>
        static string Effect(ExecutionCommand command) =>
            command.Tag switch
            {
                0 => "beeps when the point is reached",
                1 => "logs at the level when the point is reached",
                2 => "logs at the level at every point",
                3 => "throws when the point is reached",
                4 => "throws at the point with the probability",
                5 => "throws at every point with the probability",
                6 => "ends the process with the exit code at the point",
                7 => "waits for the time at the point",
                8 => "waits a random time between min and max at the point",
                _ => "waits a random time between min and max at every point",
            };

        static ParserStateHolder()
        {
            // Every later step reads this array, so it is filled first.
            AllPoints = Enum.GetValues<ExecutionPoint>();
            xpoints = ListModule.OfArray(AllPoints);
            SelectedPoints = AllPoints;
            PointToIndexedMapper = ExecutionCommandLineParser.PointIndexMapper.Instance;
            // ToArray runs the mapper once now instead of on every enumeration of the help table.
            IndexedPoints = AllPoints.Select(PointToIndexedMapper.Invoke).ToArray();

            // Each name pair holds the switch name as Item1 and the union case as Item2; both the
            // matcher and the texts below read them.
            var commands = Reflection.GetAllUnionCases<ExecutionCommand>();
            var names = commands.Select(CommandMatching.CommandNameSelector<ExecutionCommand>.Instance.Invoke).ToArray();
            // If two cases give the same name, Map.ofArray keeps the later one.
            matcher = new ConsoleCommandNameMatcher<ExecutionCommand>
            {
                commands = ListModule.OfArray(commands),
                namesToCommands = MapModule.OfArray(names),
            };
            CommandAliases = ListModule.OfSeq(names.Select(n => new StringPair<string, string>(n.Item1, Effect(n.Item2))));

            // The help tables are capped at 120 characters wide and result tables at 160.
            HelpTableFormatter = new Tababular.TableFormatter(new Tababular.Hints { MaxTableWidth = 120 });
            ResultTableFormatter = new Tababular.TableFormatter(new Tababular.Hints { MaxTableWidth = 160 });

            // One line per switch, in union-case order. For example, a switch named N with tag 7
            // gives "  N:<point>:<time>".
            UsageSummary = string.Join(Environment.NewLine, names.Select(n => "  " + n.Item1 + ":" + Arguments(n.Item2)));

            // One builder filled step by step; each block names the builder after one more step.
            var help = new StringBuilder();
            // AppendLine returns the same builder, so all nineteen HelpBlock fields point to one
            // object. That object holds the complete help text, not the text up to its own step.
            HelpBlockOne = help.AppendLine("Execution points: simulated faults and delays at named points of the program.");
            HelpBlockTwo = help.AppendLine();
            HelpBlockThree = help.AppendLine("Each switch is one argument; its parts are separated by ':'.");
            HelpBlockFour = help.AppendLine("A point is given by its name (any case) or its number.");
            HelpBlockFive = help.AppendLine("A level is Verbose, Debug, Information, Warning, Error or Fatal.");
            HelpBlockSix = help.AppendLine("A time is a number with a unit ms, s, m, h or d (e.g. 500ms, 2s); without a unit it counts milliseconds.");
            HelpBlockSeven = help.AppendLine("A probability is a number from 0 to 1.");
            HelpBlockEight = help.AppendLine();
            HelpBlockNine = help.AppendLine("Switches:");
            HelpBlockTen = help.AppendLine(UsageSummary);
            HelpBlockEleven = help.AppendLine();
            // TrimEnd drops the formatter's trailing whitespace so that AppendLine ends the table
            // with a single line break.
            HelpBlockTwelve = help.AppendLine(HelpTableFormatter.FormatObjects(CommandAliases).TrimEnd());
            HelpBlockThirteen = help.AppendLine();
            HelpBlockFourteen = help.AppendLine("Examples:");
            // Needs ExecutionPoint to have at least one value. Otherwise this index throws inside
            // the static constructor and the type cannot be initialised.
            HelpBlockFifteen = help.AppendLine($"  --xdelay:{AllPoints[0]}:2s");
            // The (int) cast shows the number form of the same point, next to the name form in the
            // line above.
            HelpBlockSixteen = help.AppendLine($"  --xfail-rnd:{(int)AllPoints[0]}:0.25");
            HelpBlockSeventeen = help.AppendLine();
            HelpBlockEighteen = help.AppendLine("Points:");
            HelpBlockNineteen = help.AppendLine(HelpTableFormatter.FormatObjects(IndexedPoints).TrimEnd());
            HelpText = help.ToString();

            // The same pattern as the help text: all ReportBlock fields share this one builder.
            var report = new StringBuilder();
            ReportBlockOne = report.AppendLine("The execution-point arguments could not be read.");
            ReportBlockTwo = report.AppendLine();
            ReportBlockThree = report.AppendLine("Switches:");
            ReportBlockFour = report.AppendLine(UsageSummary);
            ReportBlockFive = report.AppendLine();
            ErrorText = report.ToString();

            // The trace buffer starts empty and is not written to here.
            TraceBuffer = new StringBuilder();
        }
    }
}
