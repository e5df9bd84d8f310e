/*
 * Defines the messages for the package cache module's agent. Start and Stop each carry a reply
 * channel that receives a Result of unit or exception, while ProcessDirectory carries no data and
 * is handed out as one shared instance. Callers tell the cases apart through the Tag number (Start
 * 0, ProcessDirectory 1, Stop 2) or the Is properties, and both hashing and equality compare that
 * tag before comparing any reply channel. ReplyToDroppedMessage lets the agent answer a waiting
 * caller with an error when a message is discarded, and Descriptor classifies each case by name as
 * an internal or external critical command.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using FSharp.Control;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;

namespace Vallavan.Workspace
{
    // Discriminated union: PackageCacheModuleAgentMessage
    // Cases: Start, ProcessDirectory, Stop
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
    internal abstract class PackageCacheModuleAgentMessage
        : IEquatable<PackageCacheModuleAgentMessage>, IStructuralEquatable
    {
        /// <summary>
        /// Single instance returned by ProcessDirectory, so every caller of that property gets this
        /// same object; equality below compares by tag, so a separately built _ProcessDirectory
        /// would still count as equal.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly PackageCacheModuleAgentMessage _unique_ProcessDirectory =
            new PackageCacheModuleAgentMessage._ProcessDirectory();

        /// <summary>
        /// DynamicDependency keeps this union's fields, properties and nested case types from being
        /// trimmed, so reflection over the cases can still find them; the internal constructor
        /// limits subclasses to the case classes in this assembly.
        /// </summary>
        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields
            | DynamicallyAccessedMemberTypes.NonPublicFields
            | DynamicallyAccessedMemberTypes.PublicNestedTypes
            | DynamicallyAccessedMemberTypes.NonPublicNestedTypes
            | DynamicallyAccessedMemberTypes.PublicProperties
            | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(PackageCacheModuleAgentMessage))]
        internal PackageCacheModuleAgentMessage() { }

        /// <summary>
        /// Wraps the caller's reply channel in a new Start, so each call allocates a fresh object,
        /// unlike ProcessDirectory.
        /// </summary>
        internal static PackageCacheModuleAgentMessage NewStart(
            FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item) => new Start(item);

        internal bool IsStart => this is Start;

        /// <summary>
        /// Returns the shared singleton rather than building a new object.
        /// </summary>
        internal static PackageCacheModuleAgentMessage ProcessDirectory
            => _unique_ProcessDirectory;

        internal bool IsProcessDirectory => this is _ProcessDirectory;

        internal static PackageCacheModuleAgentMessage NewStop(
            FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item) => new Stop(item);

        internal bool IsStop => this is Stop;

        /// <summary>
        /// Case number used by hashing and equality: Stop maps to 2, _ProcessDirectory to 1, and
        /// anything else, which is Start, to 0. The same numbers appear as the case index in
        /// CompilationMapping on the case fields.
        /// </summary>
        internal int Tag => this is Stop ? 2 : this is _ProcessDirectory ? 1 : 0;

        /// <summary>
        /// Text shown in the debugger's display column, produced with the F# structured format
        /// "%+0.8A".
        /// </summary>
        [SpecialName]
        internal object __DebugDisplay()
            => ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<PackageCacheModuleAgentMessage, string>,
                    Unit, string, string>("%+0.8A")).Invoke(this);

        /// <summary>
        /// Formats the whole value with "%+A", so the text names the case and includes its reply
        /// channel when it has one.
        /// </summary>
        public override string ToString()
            => ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<PackageCacheModuleAgentMessage, string>,
                    Unit, string, string, PackageCacheModuleAgentMessage>("%+A")).Invoke(this);

        /// <summary>
        /// Hashes by case: Start and Stop mix in their reply channel's hash through the given
        /// comparer, while the field-less case hashes to its tag.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this == null) return 0;

            switch (this)
            {
                case Start s:
                    {
                        int hash = 0;
                        // Because hash starts at 0, the shift term is 0 and Start's result is
                        // 0x9E3779B9 plus the channel hash, wrapping on overflow because of
                        // unchecked.
                        hash = unchecked((int)0x9E3779B9 +
                            (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, s.item)
                            + ((hash << 6) + (hash >> 2))));
                        return hash;
                    }
                case Stop st:
                    {
                        // Seeded with the Stop tag, so (2 << 6) + (2 >> 2) = 128 + 0 = 128 is
                        // added, giving Stop a different hash from a Start holding the same
                        // channel.
                        int hash = 2;
                        hash = unchecked((int)0x9E3779B9 +
                            (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, st.item)
                            + ((hash << 6) + (hash >> 2))));
                        return hash;
                    }
                default:
                    // Only _ProcessDirectory reaches this branch, so the result is 1.
                    return this is Stop ? 2 : this is _ProcessDirectory ? 1 : 0;
            }
        }

        /// <summary>
        /// Default hashing goes through the F# generic equality comparer, which keeps it in step
        /// with the comparer-based overload.
        /// </summary>
        public sealed override int GetHashCode()
            => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Comparer-based equality: values of different cases are never equal, same-case values
        /// compare their reply channels with the supplied comparer, and two ProcessDirectory values
        /// are always equal.
        /// </summary>
        internal bool Equals(PackageCacheModuleAgentMessage? obj, IEqualityComparer comp)
        {
            if (this == null) return obj == null;
            // A null argument is never equal to a non-null message.
            if (obj == null) return false;

            // Tags are compared first, so a Start and a Stop holding the same channel still
            // differ.
            if ((this is Stop ? 2 : this is _ProcessDirectory ? 1 : 0) ==
                (obj is Stop ? 2 : obj is _ProcessDirectory ? 1 : 0))
            {
                switch (this)
                {
                    case Start a when obj is Start b:
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, a.item, b.item);
                    case Stop a when obj is Stop b:
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, a.item, b.item);
                    default:
                        // Reached for two ProcessDirectory values, which have no fields to
                        // compare.
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Objects that are not messages, including null, return false before the typed overload
        /// runs.
        /// </summary>
        public bool Equals(object? obj, IEqualityComparer comp)
            => obj is PackageCacheModuleAgentMessage a && Equals(a, comp);

        /// <summary>
        /// Answers a pending Start or Stop caller with an Error result whose exception message is
        /// "Dropped message.", so whoever awaits that reply receives a result for a message the
        /// agent discards. ProcessDirectory has no channel and gets no reply.
        /// </summary>
        internal void ReplyToDroppedMessage()
        {
            switch (this)
            {
                case Start s:
                    s.item.Reply(Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, Exception>.NewError(new Exception("Dropped message.")));
                    break;
                case Stop st:
                    st.item.Reply(Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, Exception>.NewError(new Exception("Dropped message.")));
                    break;
            }
        }

        /// <summary>
        /// Maps each case to a descriptor by case name: ProcessDirectory becomes a critical
        /// internal command, and Stop and Start become critical external commands. The discard arm
        /// means Start also covers any other subtype.
        /// </summary>
        internal AgentMessageDescriptor Descriptor
        {
            get
            {
                return this switch
                {
                    _ProcessDirectory => AgentMessageDescriptor.CriticalInternalCommand("ProcessDirectory"),
                    Stop => AgentMessageDescriptor.CriticalExternalCommand("Stop"),
                    _ => AgentMessageDescriptor.CriticalExternalCommand("Start")
                };
            }
        }

        /// <summary>
        /// Follows the same rule as the comparer overload, checking the case first and then the
        /// channel, but compares channels with the F# library's equivalence-relation generic
        /// equality instead of a passed comparer.
        /// </summary>
        public bool Equals(PackageCacheModuleAgentMessage? obj)
        {
            if (this == null) return obj == null;
            if (obj == null) return false;

            if ((this is Stop ? 2 : this is _ProcessDirectory ? 1 : 0) ==
                (obj is Stop ? 2 : obj is _ProcessDirectory ? 1 : 0))
            {
                switch (this)
                {
                    case Start a when obj is Start b:
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(a.item, b.item);
                    case Stop a when obj is Stop b:
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(a.item, b.item);
                    default:
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Sealed so the case classes cannot override equality; objects that are not messages
        /// return false.
        /// </summary>
        public sealed override bool Equals(object? obj)
            => obj is PackageCacheModuleAgentMessage a && Equals(a);

        // --- Nested case types ---

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(StartDebugView))]
        internal class Start : PackageCacheModuleAgentMessage
        {
            /// <summary>
            /// Reply channel for the Start request; it is hidden from the raw debugger view because
            /// StartDebugView exposes it through Item.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item;

            [DynamicDependency(
                DynamicallyAccessedMemberTypes.PublicFields
                | DynamicallyAccessedMemberTypes.NonPublicFields
                | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicProperties,
                typeof(PackageCacheModuleAgentMessage))]
            internal Start(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item) => this.item = item;

            /// <summary>
            /// Exposes the channel to F# reflection as field 0 of case 0.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            internal FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item => item;
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(ProcessDirectoryDebugView))]
        internal class _ProcessDirectory : PackageCacheModuleAgentMessage
        {
            /// <summary>
            /// This case holds no data, so its constructor only records the trimming dependency.
            /// </summary>
            [DynamicDependency(
                DynamicallyAccessedMemberTypes.PublicFields
                | DynamicallyAccessedMemberTypes.NonPublicFields
                | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicProperties,
                typeof(PackageCacheModuleAgentMessage))]
            internal _ProcessDirectory() { }
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(StopDebugView))]
        internal class Stop : PackageCacheModuleAgentMessage
        {
            /// <summary>
            /// Reply channel for the Stop request; it is hidden from the raw debugger view and
            /// shown through StopDebugView instead.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item;

            [DynamicDependency(
                DynamicallyAccessedMemberTypes.PublicFields
                | DynamicallyAccessedMemberTypes.NonPublicFields
                | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicProperties,
                typeof(PackageCacheModuleAgentMessage))]
            internal Stop(FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> item) => this.item = item;

            /// <summary>
            /// Marked as field 0 of case 2, matching Stop's tag.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            internal FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item => item;
        }

        // --- Debugger proxy types ---

        internal class StartDebugView
        {
            /// <summary>
            /// The Start value being inspected; this proxy only reads its item field.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal PackageCacheModuleAgentMessage.Start _obj;

            [DynamicDependency(
                DynamicallyAccessedMemberTypes.PublicFields
                | DynamicallyAccessedMemberTypes.NonPublicFields
                | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicProperties,
                typeof(PackageCacheModuleAgentMessage))]
            public StartDebugView(PackageCacheModuleAgentMessage.Start obj) => _obj = obj;

            /// <summary>
            /// Shown in the debugger in place of the hidden item field.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item => _obj.item;
        }

        /// <summary>
        /// Proxy for the field-less case; it exposes no members, so the debugger shows nothing
        /// beyond the value itself.
        /// </summary>
        internal class ProcessDirectoryDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal PackageCacheModuleAgentMessage._ProcessDirectory _obj;

            [DynamicDependency(
                DynamicallyAccessedMemberTypes.PublicFields
                | DynamicallyAccessedMemberTypes.NonPublicFields
                | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicProperties,
                typeof(PackageCacheModuleAgentMessage))]
            public ProcessDirectoryDebugView(PackageCacheModuleAgentMessage._ProcessDirectory obj) => _obj = obj;
        }

        /// <summary>
        /// Debugger proxy for Stop, built the same way as StartDebugView.
        /// </summary>
        internal class StopDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal PackageCacheModuleAgentMessage.Stop _obj;

            [DynamicDependency(
                DynamicallyAccessedMemberTypes.PublicFields
                | DynamicallyAccessedMemberTypes.NonPublicFields
                | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicProperties,
                typeof(PackageCacheModuleAgentMessage))]
            public StopDebugView(PackageCacheModuleAgentMessage.Stop obj) => _obj = obj;

            /// <summary>
            /// Surfaces Stop's hidden channel to the debugger, marked as field 0 of case 2.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public FSharpAsyncReplyChannel<FSharpResult<Unit, Exception>> Item => _obj.item;
        }
    }
}
