/*
 * Models a value that is exactly one of five behaviors, told apart by an integer tag from 0 to 4:
 * Beep, Log (a Serilog level plus a stack-trace flag), Fail, ProcessExit (an exit code) and Delay
 * (a TimeSpan). Beep and Fail carry no data, so each is a single shared instance returned by a
 * static property. The three cases with data are built by the New* factories, each of which
 * allocates a nested subclass holding the payload. Equality and hashing compare the tag first and
 * then cast to that subclass to compare payload fields, while ordering is handed to
 * ParserStateHolder. Text output and debugger views go through the F# structured printer and the
 * nested *DebugView proxies.
 */
using Microsoft.FSharp.Core;
using Serilog.Events;
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Vallavan.Basis
{
    /// <summary>
    /// The tag and the runtime type go together: tags 1, 3 and 4 belong only to Log, ProcessExit
    /// and Delay, and tags 0 and 2 to plain base instances. Equals and GetHashCode cast on the tag
    /// alone, so a base instance built through the internal constructor with tag 1, 3 or 4 would
    /// make those casts throw InvalidCastException.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public class ObservedExecutionBehavior : IEquatable<ObservedExecutionBehavior>, IStructuralEquatable, IComparable<ObservedExecutionBehavior>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Case number in the range 0 to 4, set once in the constructor and read back through Tag
        /// by every Is* property and by equality and hashing.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;
        
        /// <summary>
        /// Shared Beep value with tag 0. Every call to Beep returns this same reference, and Equals
        /// also treats any two tag-0 values as equal through its default branch.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ObservedExecutionBehavior _unique_Beep = new ObservedExecutionBehavior(0);
        
        /// <summary>
        /// Shared Fail value with tag 2. Tag 1 has no singleton because the Log case carries data
        /// and needs a new object for each value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ObservedExecutionBehavior _unique_Fail = new ObservedExecutionBehavior(2);

        /// <summary>
        /// Stores only the tag. Each subclass constructor passes its own fixed tag, which is what
        /// keeps the tag-to-type pairing in place.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObservedExecutionBehavior))]
        [DebuggerNonUserCode]
        internal ObservedExecutionBehavior(int _tag)
        {
            this._tag = _tag;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ObservedExecutionBehavior Beep
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get
            {
                // Returns the cached instance, so reading Beep never allocates.
                return _unique_Beep;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsBeep
        {
            [DebuggerNonUserCode]
            get
            {
                // Checks the stored tag rather than the runtime type. The other Is* properties
                // work the same way against 1, 2, 3 and 4.
                return Tag == 0;
            }
        }

        /// <summary>
        /// Each call allocates a new Log. For example, two calls with (Warning, true) give objects
        /// that are Equals and share a hash code, but they are not the same reference.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static ObservedExecutionBehavior NewLog(LogEventLevel item1, bool _appendStackTrace)
        {
            return new Log(item1, _appendStackTrace);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsLog
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 1;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ObservedExecutionBehavior Fail
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            get
            {
                return _unique_Fail;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFail
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 2;
            }
        }

        /// <summary>
        /// Allocates a new ProcessExit. The exit code is stored as given, including zero or
        /// negative values.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static ObservedExecutionBehavior NewProcessExit(int _exitCode)
        {
            return new ProcessExit(_exitCode);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsProcessExit
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 3;
            }
        }

        /// <summary>
        /// Allocates a new Delay. Zero or negative durations are stored unchanged.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        public static ObservedExecutionBehavior NewDelay(TimeSpan _duration)
        {
            return new Delay(_duration);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsDelay
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 4;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag;
            }
        }

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Used by the DebuggerDisplay attributes on this class and on each nested case class.
            // It runs the F# structured printer on the value, so the debugger shows the case and
            // its fields.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ObservedExecutionBehavior, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            // Produces the structured-printer text for the case name and its payload fields, for
            // example the level and flag of a Log.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ObservedExecutionBehavior, string>, Unit, string, string, ObservedExecutionBehavior>("%+A")).Invoke(this);
        }

        public int CompareTo(ObservedExecutionBehavior obj)
        {
            // Null sorts before every non-null value, and two nulls compare equal. Ordering
            // between two non-null values is delegated to ParserStateHolder.CompareObservedBehaviors.
            if (this != null)
            {
                if (obj != null)
                {
                    // The ordering between cases and between payloads is decided entirely by this
                    // method. This class only settles the cases where one side or both sides are
                    // null.
                    return global::App.Commands.ParserStateHolder.CompareObservedBehaviors(this, obj, null);
                }
                
                return 1;
            }
            
            if (obj != null)
            {
                return -1;
            }
            
            return 0;
        }

        public int CompareTo(object obj)
        {
            // A non-null argument of another type throws InvalidCastException. A null argument
            // casts to null, so a non-null receiver returns 1 through the typed overload.
            return CompareTo((ObservedExecutionBehavior) obj);
        }

        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            // The argument is cast once, and both the raw object and the cast value are forwarded
            // together with the caller's comparer. Unlike the typed overload, a null argument
            // against a non-null receiver is not answered here but passed on to
            // CompareObservedBehaviorsWith.
            ObservedExecutionBehavior targetObj = (ObservedExecutionBehavior) obj;
            if (this != null)
            {
                return global::App.Commands.ParserStateHolder.CompareObservedBehaviorsWith(comp, this, obj, targetObj, null);
            }
            
            // Null receiver: a non-null argument sorts after it (-1), and two nulls compare equal
            // (0).
            if ((ObservedExecutionBehavior) obj != null)
            {
                return -1;
            }
            
            return 0;
        }

        /// <summary>
        /// The hash is seeded with the tag and then each payload field is folded in as constant +
        /// field + (num &lt;&lt; 6) + (num &gt;&gt; 2). Seeding with the tag keeps, for example,
        /// ProcessExit(0) apart from the payload-free cases.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                switch (Tag)
                {
                    case 1:
                    {
                        Log log = (Log) this;
                        num = 1;
                        // The flag is folded in before the level, so swapping these two steps
                        // would change every Log hash. Example with the flag true: num = 1, (1 <<
                        // 6) + (1 >> 2) = 64, so num = -1640531527 + 1 + 64 = -1640531462 before
                        // the level is added.
                        num = (-1640531527 + (log.appendStackTrace ? 1 : 0)) + ((num << 6) + (num >> 2));
                        // The level is mixed in by its integer enum value.
                        num = (-1640531527 + (int) log.Item1) + ((num << 6) + (num >> 2));
                        return num;
                    }
                        
                    case 3:
                    {
                        ProcessExit val = (ProcessExit) this;
                        num = 3;
                        // Example for ProcessExit(0): num = 3, (3 << 6) + (3 >> 2) = 192 + 0, so
                        // the result is -1640531527 + 192 = -1640531335.
                        num = -1640531527 + (val.exitCode + ((num << 6) + (num >> 2)));
                        return num;
                    }
                        
                    case 4:
                    {
                        Delay delay = (Delay) this;
                        num = 4;
                        // Only the Delay payload is hashed through the supplied comparer. The
                        // bool, enum and int payloads above are mixed in directly, so the comparer
                        // has no effect on them.
                        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, delay.duration) + ((num << 6) + (num >> 2)));
                        return num;
                    }

                    default:
                    {
                        // Beep and Fail hash to their tag, 0 or 2, which matches Equals treating
                        // all values of the same payload-free case as equal.
                        return _tag;
                    }
                }
            }
            
            // A null receiver hashes to 0.
            return 0;
        }

        /// <summary>
        /// Sealed so the case subclasses cannot override it. Hashing always goes through the tag
        /// switch above with F#'s generic equality comparer.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                // An argument of another type, or null, gives false. The tags must match before
                // either side is cast, so the casts below only run on the subclass that owns that
                // tag.
                if (obj is ObservedExecutionBehavior behavior)
                {
                    int tag = this._tag;
                    int num2 = behavior._tag;
                    if (tag == num2)
                    {
                        switch (Tag)
                        {
                            case 1:
                            {
                                Log log = (Log) this;
                                Log log2 = (Log) behavior;

                                if (log.Item1 == log2.Item1)
                                {
                                    return log.appendStackTrace == log2.appendStackTrace;
                                }
                                
                                return false;
                            }
                            
                            case 3:
                            {
                                ProcessExit val = (ProcessExit) this;
                                ProcessExit val2 = (ProcessExit) behavior;
                                return val.exitCode == val2.exitCode;
                            }
                            
                            case 4:
                            {
                                Delay delay = (Delay) this;
                                Delay delay2 = (Delay) behavior;
                                // Only the duration comparison uses the supplied comparer. Level,
                                // flag and exit code are compared with == no matter what comparer
                                // is passed.
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<TimeSpan>(comp, delay.duration, delay2.duration);
                            }

                            default:
                            {
                                // Beep and Fail have no payload, so a matching tag is enough for
                                // equality.
                                return true;
                            }
                        }
                    }
                    
                    return false;
                }
                
                return false;
            }
            
            // A null receiver equals only a null argument.
            return obj == null;
        }

        public bool Equals(ObservedExecutionBehavior obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag = this._tag;
                    int num2 = obj._tag;
                    if (tag == num2)
                    {
                        switch (Tag)
                        {
                            case 1:
                            {
                                Log log = (Log) this;
                                Log log2 = (Log) obj;

                                if (log.Item1 == log2.Item1)
                                {
                                    return log.appendStackTrace == log2.appendStackTrace;
                                }
                                
                                return false;
                            }
                            
                            case 3:
                            {
                                ProcessExit val = (ProcessExit) this;
                                ProcessExit val2 = (ProcessExit) obj;
                                return val.exitCode == val2.exitCode;
                            }
                            
                            case 4:
                            {
                                Delay delay = (Delay) this;
                                Delay delay2 = (Delay) obj;
                                // Compares the two durations by value through F#'s generic
                                // equality, without a caller-supplied comparer.
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(delay.duration, delay2.duration);
                            }

                            default:
                            {
                                return true;
                            }
                        }
                    }
                    
                    return false;
                }
                
                return false;
            }
            
            return obj == null;
        }

        /// <summary>
        /// Sealed and routed to the typed Equals. A null argument or any other type gives false
        /// before any tag is read.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            if (obj is ObservedExecutionBehavior value)
            {
                return Equals(value);
            }

            return false;
        }

        /// <summary>
        /// Case with tag 1. It holds a Serilog level and a flag, which the Item1 and
        /// appendStackTrace properties read back. Both take part in equality, hashing and
        /// structured printing.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(LogDebugView))]
        public class Log : ObservedExecutionBehavior
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly LogEventLevel item1;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly bool _appendStackTrace;

            /// <summary>
            /// Internal, so outside the assembly a Log can only be obtained through NewLog. It
            /// passes tag 1 to the base class.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObservedExecutionBehavior))]
            [DebuggerNonUserCode]
            internal Log(LogEventLevel item1, bool _appendStackTrace) : base(1)
            {
                this.item1 = item1;
                this._appendStackTrace = _appendStackTrace;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public LogEventLevel Item1
            {
                [DebuggerNonUserCode]
                get
                {
                    return item1;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
            [DebuggerNonUserCode]
            public bool appendStackTrace
            {
                [DebuggerNonUserCode]
                get
                {
                    return _appendStackTrace;
                }
            }
        }

        /// <summary>
        /// Case with tag 3. It carries an integer exit code, which is compared with == and mixed
        /// into the hash directly.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(ProcessExitDebugView))]
        public class ProcessExit : ObservedExecutionBehavior
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _exitCode;

            /// <summary>
            /// Passes tag 3 to the base class, which keeps the tag-to-type pairing that the Equals
            /// casts rely on.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObservedExecutionBehavior))]
            [DebuggerNonUserCode]
            internal ProcessExit(int _exitCode) : base(3)
            {
                this._exitCode = _exitCode;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public int exitCode
            {
                [DebuggerNonUserCode]
                get
                {
                    return _exitCode;
                }
            }
        }

        /// <summary>
        /// Case with tag 4. It carries a TimeSpan, the only payload whose equality and hashing can
        /// go through a caller-supplied comparer.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(DelayDebugView))]
        public class Delay : ObservedExecutionBehavior
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly TimeSpan _duration;

            /// <summary>
            /// Passes tag 4 to the base class and stores the duration unchanged.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObservedExecutionBehavior))]
            [DebuggerNonUserCode]
            internal Delay(TimeSpan _duration) : base(4)
            {
                this._duration = _duration;
            }

            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            [DebuggerNonUserCode]
            public TimeSpan duration
            {
                [DebuggerNonUserCode]
                get
                {
                    return _duration;
                }
            }
        }

        /// <summary>
        /// Named by DebuggerTypeProxy on Log. The debugger shows these properties in place of the
        /// hidden fields, and they read the internal fields of the wrapped instance directly.
        /// </summary>
        [SpecialName]
        internal class LogDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Log _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObservedExecutionBehavior))]
            [DebuggerNonUserCode]
            public LogDebugView(Log obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public LogEventLevel Item1
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item1;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
            [DebuggerNonUserCode]
            public bool appendStackTrace
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj._appendStackTrace;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for ProcessExit that shows only the exit code read from the wrapped
        /// instance.
        /// </summary>
        [SpecialName]
        internal class ProcessExitDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ProcessExit _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObservedExecutionBehavior))]
            [DebuggerNonUserCode]
            public ProcessExitDebugView(ProcessExit obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public int exitCode
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj._exitCode;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for Delay that shows only the duration read from the wrapped instance.
        /// </summary>
        [SpecialName]
        internal class DelayDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Delay _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObservedExecutionBehavior))]
            [DebuggerNonUserCode]
            public DelayDebugView(Delay obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            [DebuggerNonUserCode]
            public TimeSpan duration
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj._duration;
                }
            }
        }
    }
}
