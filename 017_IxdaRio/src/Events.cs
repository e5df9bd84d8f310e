/*
 * Defines two immutable event records for one feature command run: a started event holding the
 * correlation identifiers, the command and its argument, and a stopped event that adds the start
 * and stop timestamps and derives the elapsed time from them. Both follow the same pattern. Fields
 * are set once in the constructor and exposed through read-only properties. Equality and hashing
 * go through the F# generic comparison helpers so that they agree with each other. ToString
 * renders every field with F# structured formatting.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using LangPrimitives = Microsoft.FSharp.Core.LanguagePrimitives;

namespace IxdaRio
{
    //  ------------------------------------------------------------------------------------------------------------------------------------------
    [Serializable]
    public sealed class StartedFeatureExecutionEvent : IEquatable<StartedFeatureExecutionEvent>, System.Collections.IStructuralEquatable
    {
        /// <summary>
        /// Unique correlation identifier for the run; it is the first field checked for equality
        /// and the last folded into the hash.
        /// </summary>
        internal readonly System.Ulid correlationId;
        public System.Ulid CorrelationId
        {
            [System.Runtime.CompilerServices.CompilerGenerated]
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return this.correlationId;
            }
        }
        /// <summary>
        /// Compact integer form of the correlation, compared with plain integer equality and added
        /// to the hash without a helper call.
        /// </summary>
        internal readonly int shortCorrelationId;
        public int ShortCorrelationId
        {
            [System.Runtime.CompilerServices.CompilerGenerated]
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return this.shortCorrelationId;
            }
        }
        internal readonly FeatureCommand command;

        public FeatureCommand Command
        {
            [System.Runtime.CompilerServices.CompilerGenerated]
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return this.command;
            }
        }
        /// <summary>
        /// Untyped command argument; equality and hashing on it use F# generic structural
        /// comparison rather than reference identity.
        /// </summary>
        internal readonly object argument;
        public object Argument
        {
            [System.Runtime.CompilerServices.CompilerGenerated]
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return this.argument;
            }
        }
        /// <summary>
        /// Tells the trimmer to keep all public and non-public fields and properties of this type
        /// whenever the constructor is kept, so reflection-based formatting such as %+A can still
        /// see them.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StartedFeatureExecutionEvent))]
        public StartedFeatureExecutionEvent(System.Ulid correlationId, int shortCorrelationId, FeatureCommand command, object argument)
        {
            this.correlationId = correlationId;
            this.shortCorrelationId = shortCorrelationId;
            this.command = command;
            this.argument = argument;
        }
        /// <summary>
        /// Uses the F# "%+A" format, which prints the record with its field names and values; the
        /// output depends on the argument's own formatting.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<StartedFeatureExecutionEvent, string>>(
                new PrintfFormat<FSharpFunc<StartedFeatureExecutionEvent, string>, Unit, string, string, StartedFeatureExecutionEvent>("%+A")
            ).Invoke(this);
        }
        /// <summary>
        /// Folds the fields into one hash in the reverse of their declaration order, so a
        /// maintainer adding a field must add it to both this method and the two Equals overloads.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if (this is null)
            {
                return 0;
            }
            else
            {
                // Starting from zero, the first step's shift term is (0 << 6) + (0 >> 2) = 0, so
                // after the first fold num is just -1640531527 plus the argument's hash.
                var num = 0;
                // Each step adds a fixed constant and the field hash to a shifted mix of the
                // running value; >> on int is an arithmetic shift, so a negative running value
                // stays negative in that term.
                num = -1640531527 + LangPrimitives.HashCompare.GenericHashWithComparerIntrinsic<object>(comp, argument) + ((num << 6) + (num >> 2));
                num = -1640531527 + LangPrimitives.HashCompare.GenericHashWithComparerIntrinsic<FeatureCommand>(comp, command) + ((num << 6) + (num >> 2));
                // The int is added directly as its own hash, which is consistent with the == check
                // used in Equals.
                num = -1640531527 + shortCorrelationId + ((num << 6) + (num >> 2));
                num = -1640531527 + LangPrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Ulid>(comp, correlationId) + ((num << 6) + (num >> 2));
                return num;
            }
        }
        /// <summary>
        /// Delegates with F#'s default generic equality comparer, so this hash agrees with
        /// Equals(object, comp) called with that same comparer.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public sealed override int GetHashCode()
        {
            return GetHashCode(LangPrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Structural equality used by IStructuralEquatable callers; the supplied comparer is
        /// passed down to every non-int field.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            if (this is null)
            {
                return obj is null;
            }
            else
            {
                // Returns false for null or for any other type before casting. Fields are then
                // compared in declaration order with short-circuit evaluation, so a differing
                // correlationId stops the check before command or argument are examined.
                return (!(obj is null)) && (obj is StartedFeatureExecutionEvent && (LangPrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.Ulid>(comp, correlationId, ((StartedFeatureExecutionEvent)obj).correlationId) && (shortCorrelationId == ((StartedFeatureExecutionEvent)obj).shortCorrelationId && (LangPrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FeatureCommand>(comp, command, ((StartedFeatureExecutionEvent)obj).command) && LangPrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<object>(comp, argument, ((StartedFeatureExecutionEvent)obj).argument)))));
            }
        }
        /// <summary>
        /// Typed equality uses the F# equivalence-relation helpers rather than the comparer-taking
        /// ones, and compares the same four fields in the same order as the structural overload.
        /// </summary>
        public bool Equals(StartedFeatureExecutionEvent obj)
        {
            if (this is null)
            {
                return obj is null;
            }
            else
            {
                return (!(obj is null)) && (LangPrimitives.HashCompare.GenericEqualityERIntrinsic<System.Ulid>(correlationId, obj.correlationId) && (shortCorrelationId == obj.shortCorrelationId && (LangPrimitives.HashCompare.GenericEqualityERIntrinsic<FeatureCommand>(command, obj.command) && LangPrimitives.HashCompare.GenericEqualityERIntrinsic<object>(argument, obj.argument))));
            }
        }
        /// <summary>
        /// Gives false for null and for objects of any other type, and otherwise uses the typed
        /// overload.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            return obj is StartedFeatureExecutionEvent && Equals((StartedFeatureExecutionEvent)obj);
        }
    }

    //  ------------------------------------------------------------------------------------------------------------------------------------------
    [Serializable]
    public sealed class StoppedFeatureExecutionEvent : IEquatable<StoppedFeatureExecutionEvent>, System.Collections.IStructuralEquatable
    {
        /// <summary>
        /// Same correlation identifier as the started event carries, letting the stop be matched to
        /// its start.
        /// </summary>
        internal readonly System.Ulid correlationId;

        /// <summary>The compiled name of <see cref="CorrelationId"/>, under which the log command reads it.</summary>
        internal System.Ulid exj => correlationId;
        public System.Ulid CorrelationId
        {
            [System.Runtime.CompilerServices.CompilerGenerated]
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return this.correlationId;
            }
        }
        internal readonly int shortCorrelationId;
        public int ShortCorrelationId
        {
            [System.Runtime.CompilerServices.CompilerGenerated]
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return this.shortCorrelationId;
            }
        }
        internal readonly FeatureCommand command;

        public FeatureCommand Command
        {
            [System.Runtime.CompilerServices.CompilerGenerated]
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return this.command;
            }
        }
        internal readonly object argument;
        public object Argument
        {
            [System.Runtime.CompilerServices.CompilerGenerated]
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return this.argument;
            }
        }
        /// <summary>
        /// Moment the run began; it feeds Elapsed and takes part in equality and hashing.
        /// </summary>
        internal readonly System.DateTimeOffset startedTimestamp;
        public System.DateTimeOffset StartedTimestamp
        {
            [System.Runtime.CompilerServices.CompilerGenerated]
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return this.startedTimestamp;
            }
        }
        /// <summary>
        /// Moment the run ended. Two stop events that match in every field except this one are
        /// unequal and will usually hash differently.
        /// </summary>
        internal readonly System.DateTimeOffset stoppedTimestamp;
        public System.DateTimeOffset StoppedTimestamp
        {
            [System.Runtime.CompilerServices.CompilerGenerated]
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return this.stoppedTimestamp;
            }
        }
        /// <summary>
        /// Same trimming rule as on the started event: keeps every field and property of this type
        /// reachable by reflection.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StoppedFeatureExecutionEvent))]
        public StoppedFeatureExecutionEvent(System.Ulid correlationId, int shortCorrelationId, FeatureCommand command, object argument, System.DateTimeOffset startedTimestamp, System.DateTimeOffset stoppedTimestamp)
        {
            this.correlationId = correlationId;
            this.shortCorrelationId = shortCorrelationId;
            this.command = command;
            this.argument = argument;
            this.startedTimestamp = startedTimestamp;
            this.stoppedTimestamp = stoppedTimestamp;
        }
        /// <summary>
        /// Prints all six stored fields by name. Elapsed is a computed property with no backing
        /// field.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<StoppedFeatureExecutionEvent, string>>(
                new PrintfFormat<FSharpFunc<StoppedFeatureExecutionEvent, string>, Unit, string, string, StoppedFeatureExecutionEvent>("%+A")
            ).Invoke(this);
        }
        /// <summary>
        /// Same fold as the started event, but it begins with the two timestamps, which are the
        /// last declared fields. It therefore runs six steps, and the correlation identifier is
        /// folded in last.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if (this is null)
            {
                return 0;
            }
            else
            {
                var num = 0;
                num = -1640531527 + LangPrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.DateTimeOffset>(comp, stoppedTimestamp) + ((num << 6) + (num >> 2));
                num = -1640531527 + LangPrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.DateTimeOffset>(comp, startedTimestamp) + ((num << 6) + (num >> 2));
                num = -1640531527 + LangPrimitives.HashCompare.GenericHashWithComparerIntrinsic<object>(comp, argument) + ((num << 6) + (num >> 2));
                num = -1640531527 + LangPrimitives.HashCompare.GenericHashWithComparerIntrinsic<FeatureCommand>(comp, command) + ((num << 6) + (num >> 2));
                num = -1640531527 + shortCorrelationId + ((num << 6) + (num >> 2));
                num = -1640531527 + LangPrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Ulid>(comp, correlationId) + ((num << 6) + (num >> 2));
                return num;
            }
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public sealed override int GetHashCode()
        {
            return GetHashCode(LangPrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Checks type and null first, then compares all six stored fields left to right with the
        /// given comparer, stopping at the first mismatch.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            if (this is null)
            {
                return obj is null;
            }
            else
            {
                return (!(obj is null)) && (obj is StoppedFeatureExecutionEvent && (LangPrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.Ulid>(comp, correlationId, ((StoppedFeatureExecutionEvent)obj).correlationId) && (shortCorrelationId == ((StoppedFeatureExecutionEvent)obj).shortCorrelationId && (LangPrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FeatureCommand>(comp, command, ((StoppedFeatureExecutionEvent)obj).command) && (LangPrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<object>(comp, argument, ((StoppedFeatureExecutionEvent)obj).argument) && (LangPrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.DateTimeOffset>(comp, startedTimestamp, ((StoppedFeatureExecutionEvent)obj).startedTimestamp) && LangPrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.DateTimeOffset>(comp, stoppedTimestamp, ((StoppedFeatureExecutionEvent)obj).stoppedTimestamp)))))));
            }
        }
        /// <summary>
        /// Simple subtraction of the two timestamps. A start at 12.0 seconds and a stop at 14.5
        /// seconds on the same clock gives 2.5 seconds. If the stop is earlier than the start the
        /// result is negative, because nothing here orders them.
        /// </summary>
        public TimeSpan Elapsed => this.stoppedTimestamp-this.startedTimestamp;

        /// <summary>
        /// Typed equality over all six stored fields with the equivalence-relation helpers; Elapsed
        /// is not compared, as it follows from the two timestamps.
        /// </summary>
        public bool Equals(StoppedFeatureExecutionEvent obj)
        {
            if (this is null)
            {
                return obj is null;
            }
            else
            {
                return (!(obj is null)) && (LangPrimitives.HashCompare.GenericEqualityERIntrinsic<System.Ulid>(correlationId, obj.correlationId) && (shortCorrelationId == obj.shortCorrelationId && (LangPrimitives.HashCompare.GenericEqualityERIntrinsic<FeatureCommand>(command, obj.command) && (LangPrimitives.HashCompare.GenericEqualityERIntrinsic<object>(argument, obj.argument) && (LangPrimitives.HashCompare.GenericEqualityERIntrinsic<System.DateTimeOffset>(startedTimestamp, obj.startedTimestamp) && LangPrimitives.HashCompare.GenericEqualityERIntrinsic<System.DateTimeOffset>(stoppedTimestamp, obj.stoppedTimestamp))))));
            }
        }
        /// <summary>
        /// Gives false for null or a different type, and otherwise uses the typed overload.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            return obj is StoppedFeatureExecutionEvent && Equals((StoppedFeatureExecutionEvent)obj);
        }
    }
}
