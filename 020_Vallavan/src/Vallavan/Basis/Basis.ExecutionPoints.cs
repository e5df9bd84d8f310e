/*
 * Defines a closed set of ten command cases, a record for a failed command argument, an exception
 * for an execution point that fails on purpose, and a handler that does nothing. Each
 * ExecutionCommand case is a shared instance picked by an integer tag and linked to a console
 * switch through an attribute. Equality, ordering and hashing of commands all reduce to that tag.
 * ExecutionArgumentParseError orders by argument text first and then falls back to the command's
 * tag comparison. PassiveExecutionPointHandler is built once in its static constructor and exposed
 * through Instance; every query on it answers false or empty, and every handle call finishes at
 * once.
 */
using System;
using System.Runtime;
using System.Collections;
using System.Threading.Tasks;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Linq.Expressions;
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography.X509Certificates;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using App.Commands;
namespace Vallavan.Basis
{
    /// <summary>
    /// Union-style command with ten fieldless cases, tags 0 to 9. Each case is a preallocated
    /// instance returned by a static property, so cases obtained through the properties can be
    /// compared by reference as well as by tag. The ConsoleCommand attribute on each getter ties a
    /// case to its command-line switch, for example Beep to "--xbeep".
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), DebuggerDisplay("{__DebugDisplay(),nq}"), CompilationMapping(SourceConstructFlags.SumType)]
    [RequireQualifiedAccess]
    public sealed class ExecutionCommand : IEquatable<ExecutionCommand>, IComparable<ExecutionCommand>, IComparable, IStructuralEquatable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ExecutionCommand _unique_Beep = new ExecutionCommand(0);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ExecutionCommand _unique_Log = new ExecutionCommand(1);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ExecutionCommand _unique_LogAll = new ExecutionCommand(2);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ExecutionCommand _unique_Fail = new ExecutionCommand(3);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ExecutionCommand _unique_FailRnd = new ExecutionCommand(4);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ExecutionCommand _unique_FailAllRnd = new ExecutionCommand(5);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ExecutionCommand _unique_ProcExit = new ExecutionCommand(6);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ExecutionCommand _unique_Delay = new ExecutionCommand(7);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ExecutionCommand _unique_DelayRnd = new ExecutionCommand(8);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ExecutionCommand _unique_DelayAllRnd = new ExecutionCommand(9);
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ExecutionCommand))]
        [DebuggerNonUserCode]
        internal ExecutionCommand(int _tag)
        {
            this._tag = _tag;
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ExecutionCommand Beep
        {
            // The UnionCase index in the attribute equals the tag passed to the shared instance's
            // constructor, which keeps the case number and the tag aligned.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0), ConsoleCommand("--xbeep")]
            get
            {
                return _unique_Beep;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsBeep
        {
            [DebuggerNonUserCode]
            get
            {
                // Tests the tag rather than the reference, so a separately constructed instance
                // with tag 0 also reports IsBeep.
                return this.Tag == 0;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ExecutionCommand Log
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1), ConsoleCommand("--xlog")]
            get
            {
                return _unique_Log;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsLog
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 1;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ExecutionCommand LogAll
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 2), ConsoleCommand("--xlog-all")]
            get
            {
                return _unique_LogAll;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsLogAll
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 2;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ExecutionCommand Fail
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 3), ConsoleCommand("--xfail")]
            get
            {
                return _unique_Fail;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFail
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 3;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ExecutionCommand FailRnd
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 4), ConsoleCommand("--xfail-rnd")]
            get
            {
                return _unique_FailRnd;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFailRnd
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 4;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ExecutionCommand FailAllRnd
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 5), ConsoleCommand("--xfail-all-rnd")]
            get
            {
                return _unique_FailAllRnd;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFailAllRnd
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 5;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ExecutionCommand ProcExit
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 6), ConsoleCommand("--xproc-exit")]
            get
            {
                return _unique_ProcExit;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsProcExit
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 6;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ExecutionCommand Delay
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 7), ConsoleCommand("--xdelay")]
            get
            {
                return _unique_Delay;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsDelay
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 7;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ExecutionCommand DelayRnd
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 8), ConsoleCommand("--xdelay-rnd")]
            get
            {
                return _unique_DelayRnd;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsDelayRnd
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 8;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ExecutionCommand DelayAllRnd
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 9), ConsoleCommand("--xdelay-all-rnd")]
            get
            {
                return _unique_DelayAllRnd;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsDelayAllRnd
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 9;
            }
        }
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return this._tag;
            }
        }
        [SpecialName, DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Builds the debugger text through F# printf structured formatting with the %A
            // specifier, the same machinery ToString uses.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ExecutionCommand, string>>(new PrintfFormat<FSharpFunc<ExecutionCommand, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }
        public override string ToString()
        {
            // Produces the case as F# would print it, using %A structured formatting.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ExecutionCommand, string>>(new PrintfFormat<FSharpFunc<ExecutionCommand, string>, Unit, string, string, ExecutionCommand>("%+A")).Invoke(this);
        }
        public int CompareTo(ExecutionCommand obj)
        {
            // Orders by raw tag difference instead of just -1/0/1. For example, Fail (3) compared
            // with Beep (0) returns 3, and Beep compared with Fail returns -3. A null argument
            // sorts below any instance, so it returns 1.
            return (this != null) ? ((obj != null) ? (this._tag == obj._tag ? 0 : this._tag - obj._tag) : 1) : ((obj != null) ? -1 : 0);
        }
        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException when obj is not an ExecutionCommand; a null obj
            // passes the cast and yields 1.
            return this.CompareTo((ExecutionCommand)obj);
        }
        public int CompareTo(object obj, IComparer comp)
        {
            ExecutionCommand exec = (ExecutionCommand)obj;
            // Gives the same result as the typed CompareTo: the tag difference, with null sorting
            // first.
            return (this != null) ? ((exec != null) ? (this._tag == exec._tag ? 0 : this._tag - exec._tag) : 1) : ((exec != null) ? -1 : 0);
        }
        public int GetHashCode(IEqualityComparer comp)
        {
            // The hash is the tag itself, so Beep hashes to 0 and DelayAllRnd to 9, which is
            // consistent with tag-based equality.
            return (this != null) ? this._tag : 0;
        }
        public sealed override int GetHashCode()
        {
            // Routes through the structural overload with F#'s generic comparer, so both hash
            // paths agree.
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                // An object of any other type fails the as-cast and falls into the false branch.
                ExecutionCommand exec = obj as ExecutionCommand;
                if (exec != null)
                {
                    return this._tag == exec._tag;
                }
                else
                {
                    return false;
                }
            }
            return obj == null;
        }
        public bool Equals(ExecutionCommand obj)
        {
            // Two instances are equal exactly when their tags match; a null argument is never
            // equal to an instance.
            return (this != null) ? ((obj != null) ? this._tag == obj._tag : false) : (obj == null);
        }
        public sealed override bool Equals(object obj)
        {
            // Null and non-command objects return false here without reaching the typed Equals.
            ExecutionCommand exec = obj as ExecutionCommand;
            if (exec != null)
            {
                return this.Equals(exec);
            }
            return false;
        }
    }
    /// <summary>
    /// Immutable record pairing the argument text that could not be used with the command it was
    /// meant for. Both fields are set only by the constructor, and comparison, equality and hashing
    /// are built from the two fields.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ExecutionArgumentParseError : IEquatable<ExecutionArgumentParseError>, IComparable<ExecutionArgumentParseError>, IComparable, IStructuralEquatable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string argText;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ExecutionCommand failedCommand;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Arg
        {
            [DebuggerNonUserCode]
            get
            {
                return this.argText;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public ExecutionCommand Cmd
        {
            [DebuggerNonUserCode]
            get
            {
                return this.failedCommand;
            }
        }
        /// <summary>
        /// Stores both values as given with no null checks, so Arg may be null.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ExecutionArgumentParseError))]
        public ExecutionArgumentParseError(string arg, ExecutionCommand cmd)
        {
            this.argText = arg;
            this.failedCommand = cmd;
        }
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ExecutionArgumentParseError, string>>(new PrintfFormat<FSharpFunc<ExecutionArgumentParseError, string>, Unit, string, string, ExecutionArgumentParseError>("%+A")).Invoke(this);
        }
        public int CompareTo(ExecutionArgumentParseError obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = 0;
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    // Argument text decides first, using an ordinal, case-sensitive comparison in
                    // which a null string sorts before any non-null one.
                    num = string.CompareOrdinal(this.argText, obj.argText);
                    if (num < 0)
                    {
                        return num;
                    }
                    else if (num > 0)
                    {
                        return num;
                    }
                    else
                    {
                        // Reached only when the texts are equal; the order then comes from the
                        // command tags. For example, ("x", Fail) against ("x", Log) returns 3 - 1
                        // = 2.
                        genericComparer = LanguagePrimitives.GenericComparer;
                        ExecutionCommand thisCmd = this.failedCommand;
                        ExecutionCommand otherCmd = obj.failedCommand;
                        return thisCmd.CompareTo(otherCmd, genericComparer);
                    }
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                return (obj != null) ? -1 : 0;
            }
        }
        public int CompareTo(object obj)
        {
            return this.CompareTo((ExecutionArgumentParseError)obj);
        }
        public int CompareTo(object obj, IComparer comp)
        {
            // Like the non-generic overload, this throws InvalidCastException for a non-record
            // argument.
            ExecutionArgumentParseError other = (ExecutionArgumentParseError)obj;
            if (this != null)
            {
                if ((object)other != null)
                {
                    // Same two-step order as the typed CompareTo: ordinal text first, then command
                    // tag, with the supplied comparer passed on to the command.
                    int c = string.CompareOrdinal(this.argText, other.argText);
                    if (c < 0)
                    {
                        return c;
                    }
                    else if (c > 0)
                    {
                        return c;
                    }
                    else
                    {
                        ExecutionCommand thisCmd = this.failedCommand;
                        ExecutionCommand otherCmd = other.failedCommand;
                        return thisCmd.CompareTo(otherCmd, comp);
                    }
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                return (object)other != null ? -1 : 0;
            }
        }
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                var hashCode = 0;
                // Mixes the command hash into a running value that starts at 0. For Log (tag 1)
                // this gives -1640531527 + 1 = -1640531526, before the text hash is folded in on
                // the next line.
                hashCode = -1640531527 + (this.failedCommand.GetHashCode(comp) + ((hashCode << 6) + (hashCode >> 2)));
                // Folds in the string's hash, with 0 for a null text, using the same shift-and-add
                // step. Because .NET Core randomizes string hashes per process, this value can
                // differ between runs.
                return -1640531527 + ((this.argText is not null ? this.argText.GetHashCode() : 0) + ((hashCode << 6) + (hashCode >> 2)));
            }
            return 0;
        }
        public sealed override int GetHashCode()
        {
            // Uses F#'s generic equality comparer, so the result matches
            // GetHashCode(IEqualityComparer) called with that comparer.
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                ExecutionArgumentParseError other = obj as ExecutionArgumentParseError;
                if ((object)other != null)
                {
                    // string.Equals performs an ordinal comparison here, which agrees with the
                    // ordinal ordering in CompareTo.
                    if (string.Equals(this.argText, other.argText))
                    {
                        ExecutionCommand thisCmd = this.failedCommand;
                        ExecutionCommand otherCmd = other.failedCommand;
                        // Once the texts match, equality depends only on the command tags through
                        // the command's structural Equals.
                        return thisCmd.Equals(otherCmd, comp);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            return (object)obj == null;
        }
        public bool Equals(ExecutionArgumentParseError obj)
        {
            if (this != null)
            {
                if ((object)obj != null)
                {
                    if (string.Equals(this.argText, obj.argText))
                    {
                        // Command equality is by tag, so two records built with equal text and the
                        // same case are equal even if they are different objects.
                        return this.failedCommand.Equals(obj.failedCommand);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            return (object)obj == null;
        }
        public sealed override bool Equals(object obj)
        {
            // A null or foreign object gives false here instead of reaching the typed Equals.
            ExecutionArgumentParseError other = obj as ExecutionArgumentParseError;
            if ((object)other != null)
            {
                return this.Equals(other);
            }
            return false;
        }
    }
    /// <summary>
    /// Exception that records which execution point failed and an optional payload. Its message
    /// embeds both the point's integer value and its text form, for example "Execution point 5
    /// (...) failed on purpose.".
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.ObjectType)]
    public class ExecutionPointException : Exception
    {
        internal ExecutionPoint point;
        internal FSharpOption<object> data;
        /// <summary>
        /// The message is built from the point before the fields are assigned, so it reflects the
        /// point exactly as it was passed in.
        /// </summary>
        public ExecutionPointException(ExecutionPoint point, FSharpOption<object> data)
            : base($"Execution point {(int)point} ({point}) failed on purpose.")
        {
            this.point = point;
            this.data = data;
        }
        public ExecutionPoint Point
        {
            get
            {
                return this.point;
            }
        }
        /// <summary>
        /// Returns the same integer that appears in the exception message.
        /// </summary>
        public int Code
        {
            get
            {
                return (int)this.point;
            }
        }
        /// <summary>
        /// Optional data carried with the failure; F# represents None as null here.
        /// </summary>
        public FSharpOption<object> Payload
        {
            get
            {
                return this.data;
            }
        }
    }
    /// <summary>
    /// Null-object handler: it reports no handled points, ignores every handle request, and refuses
    /// every enable or disable. This gives callers a usable handler when no active one is
    /// configured.
    /// </summary>
    [Sealed, Serializable, CompilationMapping(SourceConstructFlags.ObjectType)]
    public sealed class PassiveExecutionPointHandler : IExecutionPointHandler
    {
        /// <summary>
        /// Backing event for ConfigurationChanged. It lets subscribers attach and detach, but no
        /// member of this class raises it.
        /// </summary>
        internal FSharpEvent<ExecutionPoint> configurationChanged;
        /// <summary>
        /// Single shared handler, assigned once in the static constructor and returned by Instance.
        /// </summary>
        internal static IExecutionPointHandler instance;
        /// <summary>
        /// Set to 1 only after instance has been assigned, marking that static setup has finished.
        /// </summary>
        internal static int initState;
        public static IExecutionPointHandler Instance
        {
            get
            {
                return PassiveExecutionPointHandler.instance;
            }
        }
        string IExecutionPointHandler.Name
        {
            get
            {
                return "Passive";
            }
        }
        /// <summary>
        /// Returns false for any point, so callers that check IsHandled never dispatch to this
        /// handler.
        /// </summary>
        bool IExecutionPointHandler.IsHandled(ExecutionPoint point)
        {
            return false;
        }
        FSharpList<ExecutionPoint> IExecutionPointHandler.HandledExecutionPoints
        {
            get
            {
                // Returns an empty F# list, which agrees with IsHandled being false for every
                // point.
                return ListModule.Empty<ExecutionPoint>();
            }
        }
        /// <summary>
        /// Does nothing for any point or payload, including None.
        /// </summary>
        void IExecutionPointHandler.Handle<T>(ExecutionPoint point, FSharpOption<T> payload)
        {
        }
        FSharpAsync<Unit> IExecutionPointHandler.HandleAsync<T>(ExecutionPoint point, FSharpOption<T> payload)
        {
            // Returns a delayed async that yields unit only when it is run, so creating it has no
            // side effect; each call builds a new workflow.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ => ExtraTopLevelOperators.DefaultAsyncBuilder.Return<Unit>(null)));
        }
        Task IExecutionPointHandler.HandleTask<T>(ExecutionPoint point, FSharpOption<T> payload)
        {
            // Returns the shared, already completed task, so an await on it finishes
            // synchronously.
            return Task.CompletedTask;
        }
        /// <summary>
        /// Refuses every request and changes no state, which is also why ConfigurationChanged never
        /// fires from here.
        /// </summary>
        bool IExecutionPointHandler.TryEnable(ExecutionPoint xp, ExecutionBehavior behaviorToEnable)
        {
            return false;
        }
        /// <summary>
        /// Returns false whether or not a specific behavior is given.
        /// </summary>
        bool IExecutionPointHandler.TryDisable(ExecutionPoint xp, [OptionalArgument] FSharpOption<ExecutionBehavior> behaviorToDisable)
        {
            return false;
        }
        event FSharpHandler<ExecutionPoint> IExecutionPointHandler.ConfigurationChanged
        {
            // Forwards to the published F# event, so handlers are stored in configurationChanged
            // and can be removed through the remove accessor.
            add
            {
                ((IDelegateEvent<FSharpHandler<ExecutionPoint>>)configurationChanged.Publish).AddHandler(value);
            }
            remove
            {
                ((IDelegateEvent<FSharpHandler<ExecutionPoint>>)configurationChanged.Publish).RemoveHandler(value);
            }
        }
        static PassiveExecutionPointHandler()
        {
            // The CLR runs this once, before Instance is first read, so every caller receives the
            // same object, created together with its event.
            instance = new PassiveExecutionPointHandler { configurationChanged = new FSharpEvent<ExecutionPoint>() };
            initState = 1;
        }
    }
}
