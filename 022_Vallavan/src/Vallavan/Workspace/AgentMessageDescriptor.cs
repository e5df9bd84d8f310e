/*
 * Describes a message an agent can handle as an immutable value. It holds a name, whether the
 * message is a query, command or event, whether it is internal or external, and optional log
 * levels for when it is processed or dropped. Comparison, equality and hashing all go over the
 * same five fields, so a field added to one must be added to all of them in step. Twelve static
 * factories build the usual combinations; the Critical ones raise the processed level to Debug and
 * the dropped level to Error. LogTo and LogErrorTo write one structured Serilog event per message
 * from these fields, and ToString gives a compact label.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Serilog;
using Serilog.Events;

namespace Vallavan.Workspace {
    /// <summary>
    /// Marked Serializable and as an F# record, so F# reflection and printing treat the five
    /// properties below as the record's fields, in the order of their Field indexes. The interfaces
    /// give value semantics for equality and sorting instead of reference identity.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class AgentMessageDescriptor : System.IEquatable<AgentMessageDescriptor>, System.Collections.IStructuralEquatable, System.IComparable<AgentMessageDescriptor>, System.IComparable, System.Collections.IStructuralComparable {
        /// <summary>
        /// Backing fields are hidden from the debugger so only the properties show. They are
        /// readonly and set once in the constructor, which keeps hash and ordering stable while an
        /// instance sits in a dictionary or sorted set.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly String MessageName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly AgentMessageType MessageType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly AgentMessageAccess MessageAccess;
        /// <summary>
        /// ValueNone means no override: LogTo then falls back to Verbose when the message is
        /// processed.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpValueOption<LogEventLevel> ProcessLogLevel;
        /// <summary>
        /// ValueNone means no override: LogTo then falls back to Warning when the message is
        /// dropped.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpValueOption<LogEventLevel> DropLogLevel;
        /// <summary>
        /// Field indexes 0 through 4 fix the record's field order for F# tooling; it matches the
        /// constructor's parameter order and the order CompareTo checks fields in.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public String Name =>
          this.MessageName;
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public AgentMessageType Type =>
          this.MessageType;
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public AgentMessageAccess Access =>
          this.MessageAccess;
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpValueOption<LogEventLevel> ProcessLevel =>
          this.ProcessLogLevel;
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpValueOption<LogEventLevel> DropLevel =>
          this.DropLogLevel;

        /// <summary>
        /// Keeps every field and property of the type from being trimmed away whenever this
        /// constructor is kept, since they are reached through reflection rather than direct
        /// references.
        /// </summary>
        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(AgentMessageDescriptor)
        )]
        public AgentMessageDescriptor(
          String name,
          AgentMessageType type,
          AgentMessageAccess access,
          FSharpValueOption<LogEventLevel> processLevel,
          FSharpValueOption<LogEventLevel> dropLevel) {
            // No argument is checked. A null name is stored as is and later handled without error:
            // CompareOrdinal, string.Equals and the hash all accept null.
            this.MessageName = name;
            this.MessageType = type;
            this.MessageAccess = access;
            this.ProcessLogLevel = processLevel;
            this.DropLogLevel = dropLevel;
        }

        /// <summary>
        /// Orders lexicographically by name, then type, access, processed level and dropped level,
        /// returning the first nonzero result. ExternalQuery("A") sorts before InternalCommand("B")
        /// on the name alone. InternalQuery("A") and CriticalInternalQuery("A") tie until the
        /// processed level decides. A null argument ranks below this instance.
        /// </summary>
        public int CompareTo(AgentMessageDescriptor obj) {
            if (this != null) {
                if (obj != null) {
                    AgentMessageDescriptor current = this;
                    AgentMessageDescriptor agentMessageDescriptor = obj;
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    // Ordinal, case-sensitive comparison, not culture-aware: "B" (code 66) sorts
                    // before "a" (code 97).
                    int num1 = string.CompareOrdinal(
                        current.MessageName,
                        agentMessageDescriptor.MessageName
                    );
                    if (num1 < 0)
                        return num1;
                    else if (num1 > 0)
                        return num1;
                    genericComparer = LanguagePrimitives.GenericComparer;
                    int num2 = current.MessageType.CompareTo(
                        (object)agentMessageDescriptor.MessageType,
                        genericComparer
                    );
                    if (num2 < 0)
                        return num2;
                    else if (num2 > 0)
                        return num2;
                    genericComparer = LanguagePrimitives.GenericComparer;
                    int num3 = current.MessageAccess.CompareTo(
                        (object)agentMessageDescriptor.MessageAccess,
                        genericComparer
                    );
                    if (num3 < 0)
                        return num3;
                    else if (num3 > 0)
                        return num3;
                    genericComparer = LanguagePrimitives.GenericComparer;
                    FSharpValueOption<LogEventLevel> processLogLevel = current.ProcessLogLevel;
                    FSharpValueOption<LogEventLevel> obj1 = agentMessageDescriptor.ProcessLogLevel;
                    int num4 = processLogLevel.CompareTo((object)obj1, genericComparer);
                    if (num4 < 0)
                        return num4;
                    if (num4 > 0)
                        return num4;
                    genericComparer = LanguagePrimitives.GenericComparer;
                    FSharpValueOption<LogEventLevel> dropLogLevel = current.DropLogLevel;
                    obj1 = agentMessageDescriptor.DropLogLevel;
                    // The last field's result is returned directly, so zero here means all five
                    // fields are equal.
                    return dropLogLevel.CompareTo((object)obj1, genericComparer);
                }
                // Any instance ranks above null.
                return 1;
            }
            else {
                if (obj != null)
                    return -1;
                return 0;
            }
        }


        /// <summary>
        /// Casts before delegating. Null becomes a null descriptor and yields 1, while an object of
        /// another type throws InvalidCastException instead of returning a result.
        /// </summary>
        public int CompareTo(object obj) => this.CompareTo((AgentMessageDescriptor)obj);


        /// <summary>
        /// Same field order as the typed CompareTo, but the caller's comparer is passed to the
        /// union and option fields, so IStructuralComparable callers control how those compare. The
        /// name still uses ordinal comparison whatever comp is.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            AgentMessageDescriptor other = (AgentMessageDescriptor)obj;
            if (this != null) {
                if (other != null) {
                    int num1 = string.CompareOrdinal(this.MessageName, other.MessageName);
                    if (num1 < 0)
                        return num1;
                    else if (num1 > 0)
                        return num1;
                    int num2 = this.MessageType.CompareTo((object)other.MessageType, comp);
                    if (num2 < 0)
                        return num2;
                    else if (num2 > 0)
                        return num2;
                    int num3 = this.MessageAccess.CompareTo((object)other.MessageAccess, comp);
                    if (num3 < 0)
                        return num3;
                    else if (num3 > 0)
                        return num3;
                    FSharpValueOption<LogEventLevel> processLogLevel = this.ProcessLogLevel;
                    int num4 = processLogLevel.CompareTo((object)other.ProcessLogLevel, comp);
                    if (num4 < 0)
                        return num4;
                    if (num4 > 0)
                        return num4;
                    FSharpValueOption<LogEventLevel> dropLogLevel = this.DropLogLevel;
                    return dropLogLevel.CompareTo((object)other.DropLogLevel, comp);
                }
                return 1;
            }
            else {
                if (other != null)
                    return -1;
                return 0;
            }
        }

        /// <summary>
        /// Folds the five field hashes into one int, starting from zero, in reverse of the
        /// comparison order: dropped level first, name last. Each step adds a fixed constant, the
        /// field's hash, and the previous hash shifted left by 6 and right by 2. Because each step
        /// mixes in earlier ones, swapping two fields' values changes the result.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            if (this != null) {
                int hash = 0;
                FSharpValueOption<LogEventLevel> dropLogLevel = this.DropLogLevel;
                hash = -1640531527 + (dropLogLevel.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                FSharpValueOption<LogEventLevel> processLogLevel = this.ProcessLogLevel;
                hash = -1640531527 + (processLogLevel.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (this.MessageAccess.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (this.MessageType.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                // The name uses string.GetHashCode rather than comp, matching the ordinal
                // string.Equals in the equality methods; a null name contributes 0.
                int nameHash = this.MessageName == null ? 0 : this.MessageName.GetHashCode();
                hash = -1640531527 + (nameHash + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            return 0;
        }


        /// <summary>
        /// Delegates to the comparer-taking overload with F#'s generic equality comparer, so
        /// hash-based collections get the same hash that F# structural hashing computes.
        /// </summary>
        public override sealed int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Compares the names with ordinal string.Equals, then the union and option fields through
        /// comp, stopping at the first difference. Two nulls count as equal, and null against an
        /// instance as unequal.
        /// </summary>
        public bool Equals(AgentMessageDescriptor obj, IEqualityComparer comp) => this == null ? (obj == null ? true : false) : (obj == null ? false : string.Equals(this.MessageName, obj.MessageName) ? this.MessageType.Equals(obj.MessageType, comp) ? this.MessageAccess.Equals(obj.MessageAccess, comp) ? this.ProcessLogLevel.Equals((object)obj.ProcessLogLevel, comp) ? this.DropLogLevel.Equals((object)obj.DropLogLevel, comp) : false : false : false : false);

        /// <summary>
        /// Anything that is not a descriptor, including null, is unequal rather than an error.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) => obj is AgentMessageDescriptor agentMessageDescriptor && this.Equals(agentMessageDescriptor, comp);

        /// <summary>
        /// Plain factory with no level overrides, so LogTo logs the message at Verbose when
        /// processed and at Warning when dropped.
        /// </summary>
        public static AgentMessageDescriptor InternalQuery(string name) =>
            new AgentMessageDescriptor(
                name,
                AgentMessageType.Query,
                AgentMessageAccess.Internal,
                FSharpValueOption<LogEventLevel>.ValueNone,
                FSharpValueOption<LogEventLevel>.ValueNone
            );

        /// <summary>
        /// Differs from InternalQuery only in access, which still changes equality, ordering and
        /// the ToString prefix.
        /// </summary>
        public static AgentMessageDescriptor ExternalQuery(string name) =>
            new AgentMessageDescriptor(
                name,
                AgentMessageType.Query,
                AgentMessageAccess.External,
                FSharpValueOption<LogEventLevel>.ValueNone,
                FSharpValueOption<LogEventLevel>.ValueNone
            );

        /// <summary>
        /// Same defaults as the query factories, with the type set to Command.
        /// </summary>
        public static AgentMessageDescriptor InternalCommand(string name) =>
            new AgentMessageDescriptor(
                name,
                AgentMessageType.Command,
                AgentMessageAccess.Internal,
                FSharpValueOption<LogEventLevel>.ValueNone,
                FSharpValueOption<LogEventLevel>.ValueNone
            );

        public static AgentMessageDescriptor ExternalCommand(string name) =>
            new AgentMessageDescriptor(
                name,
                AgentMessageType.Command,
                AgentMessageAccess.External,
                FSharpValueOption<LogEventLevel>.ValueNone,
                FSharpValueOption<LogEventLevel>.ValueNone
            );

        /// <summary>
        /// Same defaults again, with the type set to Event.
        /// </summary>
        public static AgentMessageDescriptor InternalEvent(string name) =>
            new AgentMessageDescriptor(
                name,
                AgentMessageType.Event,
                AgentMessageAccess.Internal,
                FSharpValueOption<LogEventLevel>.ValueNone,
                FSharpValueOption<LogEventLevel>.ValueNone
            );

        public static AgentMessageDescriptor ExternalEvent(string name) =>
            new AgentMessageDescriptor(
                name,
                AgentMessageType.Event,
                AgentMessageAccess.External,
                FSharpValueOption<LogEventLevel>.ValueNone,
                FSharpValueOption<LogEventLevel>.ValueNone
            );

        /// <summary>
        /// Critical variant: processing logs at Debug instead of Verbose, and dropping at Error
        /// instead of Warning. Both levels take part in equality and ordering, so
        /// CriticalInternalQuery("x") is not equal to InternalQuery("x").
        /// </summary>
        public static AgentMessageDescriptor CriticalInternalQuery(string name) =>
            new AgentMessageDescriptor(
                name,
                AgentMessageType.Query,
                AgentMessageAccess.Internal,
                FSharpValueOption<LogEventLevel>.NewValueSome(LogEventLevel.Debug),
                FSharpValueOption<LogEventLevel>.NewValueSome(LogEventLevel.Error)
            );

        public static AgentMessageDescriptor CriticalExternalQuery(string name) =>
            new AgentMessageDescriptor(
                name,
                AgentMessageType.Query,
                AgentMessageAccess.External,
                FSharpValueOption<LogEventLevel>.NewValueSome(LogEventLevel.Debug),
                FSharpValueOption<LogEventLevel>.NewValueSome(LogEventLevel.Error)
            );

        public static AgentMessageDescriptor CriticalInternalCommand(string name) =>
            new AgentMessageDescriptor(
                name,
                AgentMessageType.Command,
                AgentMessageAccess.Internal,
                FSharpValueOption<LogEventLevel>.NewValueSome(LogEventLevel.Debug),
                FSharpValueOption<LogEventLevel>.NewValueSome(LogEventLevel.Error)
            );

        public static AgentMessageDescriptor CriticalExternalCommand(string name) =>
            new AgentMessageDescriptor(
                name,
                AgentMessageType.Command,
                AgentMessageAccess.External,
                FSharpValueOption<LogEventLevel>.NewValueSome(LogEventLevel.Debug),
                FSharpValueOption<LogEventLevel>.NewValueSome(LogEventLevel.Error)
            );

        public static AgentMessageDescriptor CriticalInternalEvent(string name) =>
            new AgentMessageDescriptor(
                name,
                AgentMessageType.Event,
                AgentMessageAccess.Internal,
                FSharpValueOption<LogEventLevel>.NewValueSome(LogEventLevel.Debug),
                FSharpValueOption<LogEventLevel>.NewValueSome(LogEventLevel.Error)
            );

        public static AgentMessageDescriptor CriticalExternalEvent(string name) =>
            new AgentMessageDescriptor(
                name,
                AgentMessageType.Event,
                AgentMessageAccess.External,
                FSharpValueOption<LogEventLevel>.NewValueSome(LogEventLevel.Debug),
                FSharpValueOption<LogEventLevel>.NewValueSome(LogEventLevel.Error)
            );

        /// <summary>
        /// Writes one event for the message. It uses the processed level when canProcessMessage is
        /// true and the dropped level otherwise, each falling back to Verbose or Warning when
        /// unset. The :l specifier renders the strings without quotes.
        /// CriticalExternalCommand("Save") dropped by agent "Store" logs at Error: Store dropped
        /// message Save (External Command).
        /// </summary>
        public void LogTo(ILogger logger, string agentName, bool canProcessMessage) {
            if (canProcessMessage)
                logger.Write(
                    this.ProcessLogLevel.IsSome ? this.ProcessLogLevel.Value : LogEventLevel.Verbose,
                    "{agent:l} received message {name:l} ({access:l} {type:l})",
                    agentName,
                    this.MessageName,
                    this.MessageAccess.IsExternal ? "External" : "Internal",
                    this.MessageType.IsQuery ? "Query" :
                    this.MessageType.IsEvent ? "Event" :
                    "Command"
                );
            else
                logger.Write(
                    this.DropLogLevel.IsSome ? this.DropLogLevel.Value : LogEventLevel.Warning,
                    "{agent:l} dropped message {name:l} ({access:l} {type:l})",
                    agentName,
                    this.MessageName,
                    this.MessageAccess.IsExternal ? "External" : "Internal",
                    this.MessageType.IsQuery ? "Query" :
                    this.MessageType.IsEvent ? "Event" :
                    "Command"
                );
        }

        /// <summary>
        /// Always logs at Error with the exception attached, ignoring both configured levels. The
        /// template properties match LogTo's, so events from both methods can be grouped by the
        /// same fields.
        /// </summary>
        public void LogErrorTo(ILogger logger, string agentName, Exception ex) {
            logger.Error(
                ex,
                "{agent:l} received failed while responding to message {name:l} ({access:l} {type:l})",
                agentName,
                this.MessageName,
                this.MessageAccess.IsExternal ? "External" : "Internal",
                this.MessageType.IsQuery ? "Query" :
                this.MessageType.IsEvent ? "Event" :
                "Command"
            );
        }

        /// <summary>
        /// Builds a short label: an Internal prefix for internal messages and none for external
        /// ones, then the type, then the name in brackets. InternalQuery("Ping") gives
        /// InternalQuery[Ping], and ExternalEvent("Ping") gives Event[Ping].
        /// </summary>
        public override string ToString() {
            String str;
            if (this.MessageAccess.Equals(AgentMessageAccess.Internal, LanguagePrimitives.GenericEqualityComparer))
                str = "Internal";
            else
                str = "";
            String str2 = str;
            // Uses the same Command fallback as the log methods for any type that is neither Query
            // nor Event.
            String str3 = this.MessageType.IsQuery ? "Query" : this.MessageType.IsEvent ? "Event" : "Command";
            return $"{str2}{str3}[{this.MessageName}]";
        }


        /// <summary>
        /// Typed equality over the same five fields without a comparer. The option fields use F#'s
        /// ER generic equality, and a null argument is never equal to an instance.
        /// </summary>
        public bool Equals(AgentMessageDescriptor obj) => this == null ? (obj == null ? true : false) : (obj == null ? false : string.Equals(this.MessageName, obj.MessageName) ? this.MessageType.Equals(obj.MessageType) ? this.MessageAccess.Equals(obj.MessageAccess) ? LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<LogEventLevel>>(this.ProcessLogLevel, obj.ProcessLogLevel) ? LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<LogEventLevel>>(this.DropLogLevel, obj.DropLogLevel) : false : false : false : false);

        /// <summary>
        /// Routes object equality to the typed overload, so Equals and GetHashCode agree when
        /// instances are used as collection keys.
        /// </summary>
        public override sealed bool Equals(object obj) => obj is AgentMessageDescriptor agentMessageDescriptor && this.Equals(agentMessageDescriptor);
    }
}
