/*
 * Represents one configured behaviour as a closed set of seven cases. Each case is an instance of
 * this class, or of a nested subclass that holds the case's data, and a readonly integer tag tells
 * the cases apart. Callers get values from the Beep and Fail singletons or the New* factories,
 * check the case with the Is* properties or Tag, and read data through the subclass properties.
 * Equality, ordering and hashing look at the tag first and then the case's fields, so two
 * separately built Log values with the same level and flag are equal. Collapse turns a behaviour
 * into a concrete ObservedExecutionBehavior paired with the original, drawing new random values
 * for RandomFail and RandomDelay on every read.
 */
using System;
using Microsoft.FSharp.Core;
using Serilog.Events;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Vallavan.Basis;

/// <summary>
/// The structural equality and comparison interfaces let F# generic comparers and collections
/// compare values by content. The DebuggerDisplay attribute sends the debugger's summary through
/// __DebugDisplay.
/// </summary>
[System.Serializable]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
[Microsoft.FSharp.Core.RequireQualifiedAccess]
[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public class ExecutionBehavior:
    System.IEquatable<ExecutionBehavior>,
    System.Collections.IStructuralEquatable,
    IComparable<ExecutionBehavior>,
    System.IComparable,
    System.Collections.IStructuralComparable
{
    // The tags of all the union cases are defined here
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// The tag numbers set the ordering used by CompareTo. Values of different cases compare by tag
    /// difference, so Beep sorts first and RandomDelay last. Renumbering also changes every hash,
    /// and each number must match the UnionCase index in its case's CompilationMapping attribute.
    /// </summary>
    internal const int _tag_Beep = 0;
    internal const int _tag_Log = 1;
    internal const int _tag_Fail = 2;
    internal const int _tag_ProcessExit = 3;
    internal const int _tag_Delay = 4;
    internal const int _tag_RandomFail = 5;
    internal const int _tag_RandomDelay = 6;

    /// <summary>
    /// The only constructor, and it sets the tag once. Because it is internal, instances come only
    /// from the singletons, the New* factories and the nested case classes, which pass their own
    /// tag. DynamicDependency keeps the listed members from being trimmed, since reflection-based
    /// printing reads them.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.DynamicDependency(
        System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
        System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
        System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes |
        System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes |
        System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
        System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof (ExecutionBehavior))]
    [System.Diagnostics.DebuggerNonUserCode]
    internal ExecutionBehavior(int _tag) { this._tag = _tag; }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public static ExecutionBehavior Beep {
        // Marks this getter as union case 0 for F# reflection, matching _tag_Beep.
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        get {
            // Returns one shared instance, so every Beep is the same object. Fail works the same
            // way.
            return _unique_Beep;
        }
    }
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsBeep
    {
        // Tests the tag rather than the runtime type, because fieldless cases have no subclass to
        // test against.
        [System.Diagnostics.DebuggerNonUserCode]
        get => Tag == _tag_Beep;
    }
    // The data tags and accessors for Beep
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly ExecutionBehavior _unique_Beep = new ExecutionBehavior(_tag_Beep);

    /// <summary>
    /// Stores both arguments unchanged. No combination of level and flag is rejected.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    public static ExecutionBehavior NewLog(
            Serilog.Events.LogEventLevel item1,
            bool _appendStackTrace)
            => new ExecutionBehavior.Log(
                item1,
                _appendStackTrace);

    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsLog
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get => Tag == _tag_Log;
    }

    // The data tags and accessors for Log
    [System.Serializable]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerTypeProxy(typeof(LogDebugView))]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Log: ExecutionBehavior
    {
        /// <summary>
        /// The level for the Log case. It is exposed as Item1, and Collapse copies it into the
        /// observed Log.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly Serilog.Events.LogEventLevel item1;
        /// <summary>
        /// Whether a stack trace is appended. Equality, ordering and hashing all check it after the
        /// level.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly bool _appendStackTrace;

        [System.Diagnostics.CodeAnalysis.DynamicDependency(
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, 
            typeof(ExecutionBehavior))]
        [System.Diagnostics.DebuggerNonUserCode]
        internal Log(Serilog.Events.LogEventLevel item1, bool _appendStackTrace) : base(_tag_Log)
        {
            this.item1 = item1;
            this._appendStackTrace = _appendStackTrace;
        }
        /// <summary>
        /// Field 1, 0 marks this as field 0 of case 1 for F# reflection. The field index order must
        /// match the constructor's parameter order.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public Serilog.Events.LogEventLevel Item1 { [System.Diagnostics.DebuggerNonUserCode] get => item1; }
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 1)]
        [System.Diagnostics.DebuggerNonUserCode]
        public bool appendStackTrace { [System.Diagnostics.DebuggerNonUserCode] get => _appendStackTrace; }
    }

    /// <summary>
    /// Debugger proxy named by Log's DebuggerTypeProxy. The debugger shows these properties, read
    /// through _obj, instead of the hidden fields.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class LogDebugView
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal Log _obj;

        [System.Diagnostics.CodeAnalysis.DynamicDependency(
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, 
            typeof(ExecutionBehavior))]
        [System.Diagnostics.DebuggerNonUserCode]
        public LogDebugView(Log obj) => _obj = obj;
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public Serilog.Events.LogEventLevel Item1 { [System.Diagnostics.DebuggerNonUserCode] get => _obj.item1; }
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 1)]
        [System.Diagnostics.DebuggerNonUserCode]
        public bool appendStackTrace { [System.Diagnostics.DebuggerNonUserCode] get => _obj._appendStackTrace; }
    }
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public static ExecutionBehavior Fail
    {
        // Returns the shared Fail instance. Collapse recognises it by tag, because Fail has no
        // subclass.
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
        get => _unique_Fail;
    }
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsFail
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get => Tag == _tag_Fail;
    }

    // The data tags and accessors for Fail
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly ExecutionBehavior _unique_Fail = new ExecutionBehavior(_tag_Fail);

    /// <summary>
    /// Accepts any int, including zero and negative values. The factory only stores it.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
    public static ExecutionBehavior NewProcessExit(int _exitCode) => new ExecutionBehavior.ProcessExit(_exitCode);

    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsProcessExit
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get => Tag == _tag_ProcessExit;
    }

    // The data tags and accessors for ProcessExit
    [System.Serializable]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerTypeProxy(typeof(ProcessExitDebugView))]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class ProcessExit: ExecutionBehavior
    {
        /// <summary>
        /// CompareFields and FieldsEqual compare the exit code with int.CompareTo and == directly,
        /// not through the comparer argument.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int _exitCode;

        [System.Diagnostics.CodeAnalysis.DynamicDependency(
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, 
            typeof(ExecutionBehavior))]
        [System.Diagnostics.DebuggerNonUserCode]
        internal ProcessExit(int _exitCode) : base(_tag_ProcessExit)
        {
            this._exitCode = _exitCode;
        }
        /// <summary>
        /// Public reader for the stored exit code. Collapse passes it to
        /// ObservedExecutionBehavior.NewProcessExit.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public int exitCode { [System.Diagnostics.DebuggerNonUserCode] get => _exitCode; }
    }

    /// <summary>
    /// Debugger proxy for ProcessExit. It shows only exitCode, read through the wrapped instance.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class ProcessExitDebugView
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal ProcessExit _obj;

        [System.Diagnostics.CodeAnalysis.DynamicDependency(
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, 
            typeof(ExecutionBehavior))]
        [System.Diagnostics.DebuggerNonUserCode]
        public ProcessExitDebugView(ProcessExit obj) => _obj = obj;
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public int exitCode { [System.Diagnostics.DebuggerNonUserCode] get => _obj._exitCode; }
    }
    /// <summary>
    /// Stores the duration as given. Collapse passes it straight into the observed Delay without
    /// change.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
    public static ExecutionBehavior NewDelay(System.TimeSpan _duration) => new ExecutionBehavior.Delay(_duration);

    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsDelay
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get => Tag == _tag_Delay;
    }

    // The data tags and accessors for Delay
    [System.Serializable]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerTypeProxy(typeof(DelayDebugView))]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Delay: ExecutionBehavior
    {
        /// <summary>
        /// The Log, Delay and RandomDelay fields are hashed, compared and tested for equality
        /// through the supplied comparer.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly System.TimeSpan _duration;

        [System.Diagnostics.CodeAnalysis.DynamicDependency(
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | 
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | 
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | 
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, 
            typeof(ExecutionBehavior))]
        [System.Diagnostics.DebuggerNonUserCode]
        internal Delay(System.TimeSpan _duration) : base(_tag_Delay)
        {
            this._duration = _duration;
        }
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public System.TimeSpan duration { [System.Diagnostics.DebuggerNonUserCode] get => _duration; }
    }

    /// <summary>
    /// Debugger proxy for Delay, showing its duration.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class DelayDebugView
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal Delay _obj;

        [System.Diagnostics.CodeAnalysis.DynamicDependency(
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | 
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | 
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | 
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, 
            typeof(ExecutionBehavior))]
        [System.Diagnostics.DebuggerNonUserCode]
        public DelayDebugView(Delay obj) => _obj = obj;
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public System.TimeSpan duration { [System.Diagnostics.DebuggerNonUserCode] get => _obj._duration; }
    }
    /// <summary>
    /// Stores the probability with no range check. Values outside 0 to 1, or NaN, reach
    /// StatisticalActivePatterns.ProbabilisticEvent unchanged when Collapse runs.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
    public static ExecutionBehavior NewRandomFail(double _probability) => new ExecutionBehavior.RandomFail(_probability);

    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsRandomFail
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get => Tag == _tag_RandomFail;
    }

    // The data tags and accessors for RandomFail
    [System.Serializable]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerTypeProxy(typeof(RandomFailDebugView))]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class RandomFail: ExecutionBehavior
    {
        /// <summary>
        /// CompareFields orders this with double.CompareTo, under which NaN sorts below every other
        /// value and equals another NaN.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly double _probability;

        [System.Diagnostics.CodeAnalysis.DynamicDependency(
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, 
            typeof(ExecutionBehavior))]
        [System.Diagnostics.DebuggerNonUserCode]
        internal RandomFail(double _probability) : base(_tag_RandomFail)
        {
            this._probability = _probability;
        }
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public double probability { [System.Diagnostics.DebuggerNonUserCode] get => _probability; }
    }

    /// <summary>
    /// Debugger proxy for RandomFail, showing its probability.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class RandomFailDebugView
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal RandomFail _obj;

        [System.Diagnostics.CodeAnalysis.DynamicDependency(
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, 
            typeof(ExecutionBehavior))]
        [System.Diagnostics.DebuggerNonUserCode]
        public RandomFailDebugView(RandomFail obj) => _obj = obj;
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public double probability { [System.Diagnostics.DebuggerNonUserCode] get => _obj._probability; }
    }
    /// <summary>
    /// Nothing here checks that fast is not longer than slow. Collapse depends on that ordering.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(
        Microsoft.FSharp.Core.SourceConstructFlags.UnionCase,
        6
    )]
    public static ExecutionBehavior NewRandomDelay(System.TimeSpan _fast, System.TimeSpan _slow) => new ExecutionBehavior.RandomDelay(_fast, _slow);

    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsRandomDelay
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get => Tag == _tag_RandomDelay;
    }

    // The data tags and accessors for RandomDelay
    [System.Serializable]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerTypeProxy(typeof(RandomDelayDebugView))]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class RandomDelay: ExecutionBehavior
    {
        /// <summary>
        /// The lower bound of the random delay. Collapse cuts it to whole milliseconds.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly System.TimeSpan _fast;
        /// <summary>
        /// The upper bound, also cut to whole milliseconds. It is included in the range Collapse
        /// draws from.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly System.TimeSpan _slow;

        [System.Diagnostics.CodeAnalysis.DynamicDependency(
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, 
            typeof(ExecutionBehavior))]
        [System.Diagnostics.DebuggerNonUserCode]
        internal RandomDelay(System.TimeSpan _fast, System.TimeSpan _slow) : base(_tag_RandomDelay)
        {
            this._fast = _fast;
            this._slow = _slow;
        }
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 6, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public System.TimeSpan fast { [System.Diagnostics.DebuggerNonUserCode] get => _fast; }
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 6, 1)]
        [System.Diagnostics.DebuggerNonUserCode]
        public System.TimeSpan slow { [System.Diagnostics.DebuggerNonUserCode] get => _slow; }
    }

    /// <summary>
    /// Debugger proxy for RandomDelay, showing both bounds.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class RandomDelayDebugView
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal RandomDelay _obj;

        [System.Diagnostics.CodeAnalysis.DynamicDependency(
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | 
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | 
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | 
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, 
            typeof(ExecutionBehavior))]
        [System.Diagnostics.DebuggerNonUserCode]
        public RandomDelayDebugView(RandomDelay obj) => _obj = obj;
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 6, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public System.TimeSpan fast { [System.Diagnostics.DebuggerNonUserCode] get => _obj._fast; }
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 6, 1)]
        [System.Diagnostics.DebuggerNonUserCode]
        public System.TimeSpan slow { [System.Diagnostics.DebuggerNonUserCode] get => _obj._slow; }
    }
    /// <summary>
    /// Tag drives every Is* property, the ordering between cases and the seed of each hash.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCode]
    public int Tag
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get => _tag;
    }

    /// <summary>
    /// Formats this value with F# structured %A printing for the summary named in the
    /// DebuggerDisplay attributes.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        PrintFormatToString(new PrintfFormat<FSharpFunc<ExecutionBehavior, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Prints through F# %A formatting, which uses the CompilationMapping attributes to find the
    /// case name and its fields.
    /// </summary>
    public override string ToString() => PrintFormatToString(new PrintfFormat<FSharpFunc<ExecutionBehavior, string>, Unit, string, string, ExecutionBehavior>("%+A")).Invoke(this);

    /// <summary>
    /// Orders by tag first and then by fields. Beep against Fail gives 0 - 2 = -2, while two Delay
    /// values compare their durations. A null argument sorts this value after it and returns 1.
    /// </summary>
    public int CompareTo(ExecutionBehavior obj)
    {
        return this == null
                ? obj == null ? 0 : -1
            : obj == null
                ? 1
            : _tag == obj._tag
                ? CompareFields(obj, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer)
            : _tag - obj._tag;
    }

    public int CompareTo(object obj) { 
            // The cast throws InvalidCastException for an object of another type. A null argument
            // casts to null and returns 1.
            return this.CompareTo((ExecutionBehavior) obj); 
    }

    /// <summary>
    /// Uses the same ordering as CompareTo, but the Log, Delay and RandomDelay fields go through
    /// the supplied comparer, so a custom comparer can change how those fields order.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp) {
        // Throws InvalidCastException when obj is not an ExecutionBehavior. A null obj gives 1
        // below.
        ExecutionBehavior objTyped = (ExecutionBehavior) obj;
            return this == null
                ? objTyped == null ? 0 : -1
            : objTyped == null
                ? 1
            : _tag == objTyped._tag
                ? CompareFields(objTyped, comp)
            : _tag - objTyped._tag;
    }

    /// <summary>
    /// Runs only after the tags are equal, so each arm pairs matching cases, and the final 0 covers
    /// Beep and Fail, which have no fields. Log compares the level before the flag, and RandomDelay
    /// compares fast before slow. For RandomDelay(10 ms, 50 ms) against RandomDelay(10 ms, 90 ms),
    /// the fast values tie and the slow values decide, giving a negative result.
    /// </summary>
    private int CompareFields(ExecutionBehavior other, System.Collections.IComparer comp) =>
        (this, other) switch
        {
            (Log l, Log ol) => comp.Compare(l.item1, ol.item1) is var c && c != 0
                ? c
                : comp.Compare(l._appendStackTrace, ol._appendStackTrace),
            (ProcessExit pe, ProcessExit ope) => pe._exitCode.CompareTo(ope._exitCode),
            (Delay d, Delay od) => comp.Compare(d._duration, od._duration),
            (RandomFail rf, RandomFail orf) => rf._probability.CompareTo(orf._probability),
            (RandomDelay rd, RandomDelay ord) => comp.Compare(rd._fast, ord._fast) is var f && f != 0
                ? f
                : comp.Compare(rd._slow, ord._slow),
            _ => 0
        };

    public int GetHashCode(System.Collections.IEqualityComparer comp){
        // Starts from the tag and folds in each field, in declaration order, with CombineHash.
        // Beep and Fail hash to their tags, 0 and 2. For ProcessExit the seed is 3, so the result
        // is -1640531527 + h + 192 + 0, where h is the comparer's hash of the exit code.
        return this == null
            ? 0
            : this switch
                {
                    Log l => CombineHash(CombineHash(_tag, comp.GetHashCode(l.item1)), comp.GetHashCode(l._appendStackTrace)),
                    ProcessExit pe => CombineHash(_tag, comp.GetHashCode(pe._exitCode)),
                    Delay d => CombineHash(_tag, comp.GetHashCode(d._duration)),
                    RandomFail rf => CombineHash(_tag, comp.GetHashCode(rf._probability)),
                    RandomDelay rd => CombineHash(CombineHash(_tag, comp.GetHashCode(rd._fast)), comp.GetHashCode(rd._slow)),
                    _ => _tag
                };
    }

    /// <summary>
    /// Mixes the seed into the hash by adding the seed shifted left 6 and right 2 plus a fixed
    /// constant. The sum can go past the int range and then wraps in an unchecked context.
    /// </summary>
    private static int CombineHash(int seed, int hash) => -1640531527 + (hash + ((seed << 6) + (seed >> 2)));

    public sealed override int GetHashCode() { 
        // Sealed, so every case hashes through the single switch above, using F#'s generic
        // equality comparer for the fields.
        return GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
        // Needs the same tag and equal fields under the supplied comparer. An obj of another type,
        // or null, fails the type pattern and gives false.
        return this == null
            ? obj == null
            : obj is ExecutionBehavior _tmp && _tag == _tmp._tag && FieldsEqual(_tmp, comp);
    }

    /// <summary>
    /// Like CompareFields, this runs only for equal tags. Beep and Fail fall to true, since a
    /// matching tag is all they have. ProcessExit skips the comparer and uses ==.
    /// </summary>
    private bool FieldsEqual(ExecutionBehavior other, System.Collections.IEqualityComparer comp) =>
        (this, other) switch
        {
            (Log l, Log ol) => comp.Equals(l.item1, ol.item1) && comp.Equals(l._appendStackTrace, ol._appendStackTrace),
            (ProcessExit pe, ProcessExit ope) => pe._exitCode == ope._exitCode,
            (Delay d, Delay od) => comp.Equals(d._duration, od._duration),
            (RandomFail rf, RandomFail orf) => comp.Equals(rf._probability, orf._probability),
            (RandomDelay rd, RandomDelay ord) => comp.Equals(rd._fast, ord._fast) && comp.Equals(rd._slow, ord._slow),
            _ => true
        };
    
    /// <summary>
    /// Log, ProcessExit and Delay copy their data into the matching observed case, paired with this
    /// value. RandomFail gives Fail only when ProbabilisticEvent returns non-null, and otherwise
    /// gives null (F# None). RandomDelay calls Random.Shared.Next with slow + 1 because that upper
    /// bound is exclusive: 100 ms and 250 ms give Next(100, 251), so 100 to 250 ms. Next throws
    /// when fast's whole milliseconds exceed slow's by more than one. Fail is matched by tag, and
    /// only Beep reaches the last arm.
    /// </summary>
    public FSharpOption<Tuple<ObservedExecutionBehavior, ExecutionBehavior>> Collapse => 
        this switch {
            ExecutionBehavior.Log _l => FSharpOption<Tuple<ObservedExecutionBehavior, ExecutionBehavior>>.Some(
                    new Tuple<ObservedExecutionBehavior, ExecutionBehavior>(ObservedExecutionBehavior.NewLog(_l.item1, _l.appendStackTrace), this))

            ,ExecutionBehavior.ProcessExit _proc => FSharpOption<Tuple<ObservedExecutionBehavior, ExecutionBehavior>>.Some(
                    new Tuple<ObservedExecutionBehavior, ExecutionBehavior>(ObservedExecutionBehavior.NewProcessExit(_proc.exitCode), this))
            
            ,ExecutionBehavior.Delay _delay => FSharpOption<Tuple<ObservedExecutionBehavior, ExecutionBehavior>>.Some(
                    new Tuple<ObservedExecutionBehavior, ExecutionBehavior>(ObservedExecutionBehavior.NewDelay(_delay.duration), this))
            
            ,ExecutionBehavior.RandomFail _rndFail => (StatisticalActivePatterns.ProbabilisticEvent(_rndFail.probability) is not null)
                    ? FSharpOption<Tuple<ObservedExecutionBehavior, ExecutionBehavior>>.Some(
                        new Tuple<ObservedExecutionBehavior, ExecutionBehavior>(ObservedExecutionBehavior.Fail, this))
                    : null

            ,ExecutionBehavior.RandomDelay _rndDelay => FSharpOption<Tuple<ObservedExecutionBehavior, ExecutionBehavior>>.Some(
                            new Tuple<ObservedExecutionBehavior, ExecutionBehavior>(
                                ObservedExecutionBehavior.NewDelay(
                                    System.TimeSpan.FromMilliseconds(
                                        System.Random.Shared.Next((int)_rndDelay.fast.TotalMilliseconds, (int)_rndDelay.slow.TotalMilliseconds + 1))
                                ), 
                            this))

            ,_ when this.Tag == _tag_Fail => FSharpOption<Tuple<ObservedExecutionBehavior, ExecutionBehavior>>.Some(
                    new Tuple<ObservedExecutionBehavior, ExecutionBehavior>(ObservedExecutionBehavior.Fail, this))

            ,_ => FSharpOption<Tuple<ObservedExecutionBehavior, ExecutionBehavior>>.Some(
                    new Tuple<ObservedExecutionBehavior, ExecutionBehavior>(ObservedExecutionBehavior.Beep, this))
        };

        /// <summary>
        /// Checks the tag, then compares fields with F#'s ER comparer, under which a NaN field
        /// equals itself. So RandomFail(NaN) equals RandomFail(NaN) here, even though the two
        /// probabilities fail a plain == check.
        /// </summary>
        public bool Equals(ExecutionBehavior obj){
        return this == null
                ? obj == null
            : obj == null
                ? false
            : _tag == obj._tag
                ? FieldsEqual(obj, Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityERComparer)
           : false;
    }

    public sealed override bool Equals(object obj){
        // Sealed, so all cases share this override. Anything that is not an ExecutionBehavior,
        // including null, is unequal.
        return obj is ExecutionBehavior _other ? Equals(_other) : false;
    }
}
