/*
 * Supports reading symbol data with a fixed list of object-type names, a hash over the
 * SymbolMetadata cases Name, Publisher, Version and AppId, a conversion from numeric codes to
 * MethodKind, and lazy filters over MethodChoice sequences. Each filter class walks a MethodChoice
 * enumerable and yields only the payload of one case (Method, Event, Trigger or EventTrigger) as
 * its own syntax type. The filters share one state scheme: 0 before the first pull, 1 while the
 * source enumerator is open, 2 after an item was produced, and 3 when finished. GetFreshEnumerator
 * restarts from 0 over the same source. KindSelector is a reusable function object that projects a
 * MethodChoice to its Kind.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;

namespace SymbolParsing
{
    /// <summary>
    /// Holds static data and a hashing helper for symbol metadata; the name list is built once, in
    /// the static constructor, before the class is first used.
    /// </summary>
    internal static class ObjectTypeRegistry
    {
        /// <summary>
        /// Twenty object-type names in a fixed order, Tables first and Entitlements last; the list
        /// is immutable, so its order is exactly the Cons nesting in the static constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpList<string> ObjectTypeNames;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int LastId;

        /// <summary>
        /// Combines the case tag with the payload's hash so that equal payloads under different
        /// cases hash apart. The comparer is used only for the Guid of AppId; string payloads use
        /// their own GetHashCode, and a null payload counts as 0.
        /// </summary>
        internal static int HashSymbolMetadata(IEqualityComparer comp, Vallavan.SymbolReference.Parser.SymbolMetadata @this, Unit unitVar)
        {
            int result = 0;
            // Tags 1 to 3 select Name, Publisher and Version; every other tag falls to the default
            // branch, which treats the value as AppId.
            switch (@this.Tag)
            {
                case 1:
                    {
                        var name = (Vallavan.SymbolReference.Parser.SymbolMetadata.Name)@this;
                        // Seeding with the tag gives (1 << 6) + (1 >> 2) = 64, so the result is
                        // -1640531527 + itemHash + 64, for example -1640531463 for a null name.
                        result = 1;
                        int itemHash = name.item == null ? 0 : name.item.GetHashCode();
                        // In the default unchecked context the sum wraps around on overflow
                        // instead of throwing, so any itemHash is accepted.
                        result = -1640531527 + (itemHash + ((result << 6) + (result >> 2)));
                        return result;
                    }
                case 2:
                    {
                        var publisher = (Vallavan.SymbolReference.Parser.SymbolMetadata.Publisher)@this;
                        // Tag 2 gives (2 << 6) + (2 >> 2) = 128, so a Publisher hash differs by 64
                        // from a Name hash over the same string.
                        result = 2;
                        int itemHash = publisher.item == null ? 0 : publisher.item.GetHashCode();
                        result = -1640531527 + (itemHash + ((result << 6) + (result >> 2)));
                        return result;
                    }
                case 3:
                    {
                        var version = (Vallavan.SymbolReference.Parser.SymbolMetadata.Version)@this;
                        // Tag 3 adds 192, because 3 << 6 is 192 and 3 >> 2 is 0.
                        result = 3;
                        int itemHash = version.item == null ? 0 : version.item.GetHashCode();
                        result = -1640531527 + (itemHash + ((result << 6) + (result >> 2)));
                        return result;
                    }
                default:
                    {
                        var appId = (Vallavan.SymbolReference.Parser.SymbolMetadata.AppId)@this;
                        // The AppId branch seeds with 0, so both shift terms vanish and the hash
                        // is -1640531527 plus the comparer's hash of the Guid.
                        result = 0;
                        result = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Guid>(comp, appId.item) + ((result << 6) + (result >> 2)));
                        return result;
                    }
            }
        }

        static ObjectTypeRegistry()
        {
            // The outermost Cons is the list head. Adding a name means inserting one more Cons at
            // the wanted position and one more closing parenthesis at the end.
            ObjectTypeNames = FSharpList<string>.Cons("Tables", FSharpList<string>.Cons("Codeunits", FSharpList<string>.Cons("Pages", FSharpList<string>.Cons("PageExtensions", FSharpList<string>.Cons("PageCustomizations", FSharpList<string>.Cons("TableExtensions", FSharpList<string>.Cons("Reports", FSharpList<string>.Cons("ReportExtensions", FSharpList<string>.Cons("XmlPorts", FSharpList<string>.Cons("Queries", FSharpList<string>.Cons("Profiles", FSharpList<string>.Cons("ProfileExtensions", FSharpList<string>.Cons("ControlAddIns", FSharpList<string>.Cons("EnumTypes", FSharpList<string>.Cons("EnumExtensionTypes", FSharpList<string>.Cons("DotNetPackages", FSharpList<string>.Cons("Interfaces", FSharpList<string>.Cons("PermissionSets", FSharpList<string>.Cons("PermissionSetExtensions", FSharpList<string>.Cons("Entitlements", FSharpList<string>.Empty))))))))))))))))))));
        }
    }
}
namespace Vallavan.SymbolReference
{
    /// <summary>
    /// Marked as an auto-opened module, so its members are in scope wherever
    /// Vallavan.SymbolReference is opened from F#.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    [Microsoft.FSharp.Core.AutoOpen]
    public static class MethodKindExtensions
    {
        /// <summary>
        /// Maps a numeric method-kind code 0 to 7 onto MethodKind (the code is the member's value).
        /// Any other value, including a negative one, gives ValueNone instead of throwing, so
        /// unknown codes from a symbol package can be skipped.
        /// </summary>
        public static FSharpValueOption<MethodKind> TryGetMethodKind(int value)
        {
            // The codes line up with the MethodChoice tags the filters below test: 0 for Method, 1
            // for Trigger, 6 for EventTrigger and 7 for Event.
            switch (value)
            {
                case 0:
                    return FSharpValueOption<MethodKind>.NewValueSome(MethodKind.Method);
                case 1:
                    return FSharpValueOption<MethodKind>.NewValueSome(MethodKind.Trigger);
                case 2:
                    return FSharpValueOption<MethodKind>.NewValueSome(MethodKind.BuiltInMethod);
                case 3:
                    return FSharpValueOption<MethodKind>.NewValueSome(MethodKind.BuiltInOperator);
                case 4:
                    return FSharpValueOption<MethodKind>.NewValueSome(MethodKind.Property);
                case 5:
                    return FSharpValueOption<MethodKind>.NewValueSome(MethodKind.DeclareMethod);
                case 6:
                    return FSharpValueOption<MethodKind>.NewValueSome(MethodKind.EventTrigger);
                case 7:
                    return FSharpValueOption<MethodKind>.NewValueSome(MethodKind.Event);
                default:
                    return FSharpValueOption<MethodKind>.ValueNone;
            }
        }
    }
}
namespace SymbolParsing
{
    /// <summary>
    /// Holds a projection and four lazy filters over MethodChoice sequences; each filter yields one
    /// case's payload and skips all other cases.
    /// </summary>
    internal static class MethodChoiceEnumerators
    {
        /// <summary>
        /// An F# function value that returns a MethodChoice's Kind; it keeps no state, so one
        /// shared Instance serves every caller.
        /// </summary>
        [Serializable]
        internal sealed class KindSelector : FSharpFunc<Vallavan.SymbolReference.MethodChoice, Vallavan.SymbolReference.MethodKind>
        {
            [DebuggerNonUserCode]
            internal KindSelector()
            {
            }

            /// <summary>
            /// Reads only its argument, so reusing the instance carries nothing over between calls.
            /// </summary>
            public override Vallavan.SymbolReference.MethodKind Invoke(Vallavan.SymbolReference.MethodChoice mc)
            {
                return mc.Kind;
            }

            internal static readonly KindSelector Instance = new KindSelector();
        }

        /// <summary>
        /// Yields the ProcedureDeclaration inside each Method case (tag 0) of items, in source
        /// order, pulling the source lazily one match per step.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        internal sealed class ProcedureDeclarationSequence : GeneratedSequenceBase<Vallavan.Syntax.ProcedureDeclaration>
        {
            /// <summary>
            /// The source sequence; a new call to GetEnumerator is made on it for every fresh
            /// enumerator, and GetFreshEnumerator passes the same reference on.
            /// </summary>
            public IEnumerable<Vallavan.SymbolReference.MethodChoice> items;

            /// <summary>
            /// The open source enumerator; it is null until the first GenerateNext and null again
            /// after finishing.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<Vallavan.SymbolReference.MethodChoice> @enum;

            /// <summary>
            /// 0 means not started, 1 means the source enumerator is open, 2 means an item was just
            /// produced and 3 means finished; GenerateNext, Close and CheckClose all branch on this
            /// value.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int state;

            /// <summary>
            /// The last payload produced, exposed through LastGenerated; it is cleared to null when
            /// the sequence ends or closes.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Vallavan.Syntax.ProcedureDeclaration current;

            public ProcedureDeclarationSequence(IEnumerable<Vallavan.SymbolReference.MethodChoice> items, IEnumerator<Vallavan.SymbolReference.MethodChoice> @enum, int state, Vallavan.Syntax.ProcedureDeclaration current)
            {
                this.items = items;
                this.@enum = @enum;
                this.state = state;
                this.current = current;
            }

            /// <summary>
            /// Advances to the next Method case and returns 1 with its payload in current, or
            /// returns 0 once the source is exhausted; the next parameter is not assigned here.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<Vallavan.Syntax.ProcedureDeclaration> next)
            {
                // Already finished, so the end is reported again without touching the disposed
                // enumerator.
                if (state == 3)
                {
                    current = null;
                    return 0;
                }
                // State 2 resumes the loop on the open enumerator, and state 0 opens the
                // enumerator first. State 1 remains only if an earlier MoveNext threw mid-loop;
                // the call then goes straight to cleanup.
                if (state != 1)
                {
                    if (state != 2)
                    {
                        @enum = items.GetEnumerator();
                        state = 1;
                    }
                    while (@enum.MoveNext())
                    {
                        var methodChoice = @enum.Current;
                        // Tag 0 is Method; every other case is skipped without yielding.
                        if (methodChoice.Tag == 0)
                        {
                            var method = (Vallavan.SymbolReference.MethodChoice.Method)methodChoice;
                            // Setting state 2 before returning makes the next call continue with
                            // MoveNext instead of reopening the source.
                            state = 2;
                            current = method.item;
                            return 1;
                        }
                    }
                }
                // The source is exhausted, so the instance is marked finished, the enumerator is
                // disposed and references are dropped; later calls then return 0 at once.
                state = 3;
                LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Vallavan.SymbolReference.MethodChoice>>(@enum);
                @enum = null;
                state = 3;
                current = null;
                return 0;
            }

            /// <summary>
            /// Releases the source enumerator if one was opened and leaves the instance in state 3.
            /// An exception from Dispose is kept, with a RuntimeWrappedException unwrapped to its
            /// inner object, and rethrown after the loop.
            /// </summary>
            public override void Close()
            {
                Exception exception = null;
                while (state != 3)
                {
                    try
                    {
                        // In state 0 no enumerator exists, so only the fields are reset.
                        if (state != 0)
                        {
                            // State becomes 3 before Dispose runs, so a throwing Dispose still
                            // ends the while loop at its next check.
                            state = 3;
                            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Vallavan.SymbolReference.MethodChoice>>(@enum);
                        }
                        state = 3;
                        current = null;
                    }
                    catch (Exception e)
                    {
                        Exception e2 = e is System.Runtime.CompilerServices.RuntimeWrappedException ? (Exception)((System.Runtime.CompilerServices.RuntimeWrappedException)e).WrappedException : e;
                        exception = e2;
                    }
                }
                if (exception != null)
                {
                    throw exception;
                }
            }

            /// <summary>
            /// Tells the caller whether Close has work to do: false before the start (0) or after
            /// the finish (3), and true while an enumerator may be open (1 or 2).
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (state)
                    {
                        default:
                            return true;
                        case 0:
                        case 3:
                            return false;
                        case 1:
                            return true;
                    }
                }
            }

            /// <summary>
            /// The value to read after GenerateNext returns 1.
            /// </summary>
            [DebuggerNonUserCode]
            public override Vallavan.Syntax.ProcedureDeclaration LastGenerated
            {
                get { return current; }
            }

            /// <summary>
            /// Each new enumeration starts at state 0 with no enumerator, so it calls
            /// items.GetEnumerator again instead of sharing progress with this instance.
            /// </summary>
            [DebuggerNonUserCode]
            public override IEnumerator<Vallavan.Syntax.ProcedureDeclaration> GetFreshEnumerator()
            {
                return new ProcedureDeclarationSequence(items, null, 0, null);
            }
        }

        /// <summary>
        /// Uses the same state scheme as ProcedureDeclarationSequence, but yields the
        /// EventDeclaration of each Event case (tag 7).
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        internal sealed class EventDeclarationSequence : GeneratedSequenceBase<Vallavan.Syntax.EventDeclaration>
        {
            public IEnumerable<Vallavan.SymbolReference.MethodChoice> items;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<Vallavan.SymbolReference.MethodChoice> @enum;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int state;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Vallavan.Syntax.EventDeclaration current;

            public EventDeclarationSequence(IEnumerable<Vallavan.SymbolReference.MethodChoice> items, IEnumerator<Vallavan.SymbolReference.MethodChoice> @enum, int state, Vallavan.Syntax.EventDeclaration current)
            {
                this.items = items;
                this.@enum = @enum;
                this.state = state;
                this.current = current;
            }

            /// <summary>
            /// Returns 1 for each Event case found and 0 when the source runs out; an empty source
            /// is opened, disposed and reported as ended on the first call.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<Vallavan.Syntax.EventDeclaration> next)
            {
                if (state == 3)
                {
                    current = null;
                    return 0;
                }
                if (state != 1)
                {
                    if (state != 2)
                    {
                        @enum = items.GetEnumerator();
                        state = 1;
                    }
                    while (@enum.MoveNext())
                    {
                        var methodChoice = @enum.Current;
                        // Tag 7 is Event, the same code TryGetMethodKind maps to MethodKind.Event.
                        if (methodChoice.Tag == 7)
                        {
                            var @event = (Vallavan.SymbolReference.MethodChoice.Event)methodChoice;
                            state = 2;
                            current = @event.item;
                            return 1;
                        }
                    }
                }
                // This finishing path serves both exhaustion and a resumed state 1; disposing and
                // clearing keeps the instance at state 3.
                state = 3;
                LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Vallavan.SymbolReference.MethodChoice>>(@enum);
                @enum = null;
                state = 3;
                current = null;
                return 0;
            }

            /// <summary>
            /// Performs the same cleanup as the procedure filter: nothing in state 3, a field reset
            /// in state 0, and Dispose otherwise, rethrowing any Dispose failure afterwards.
            /// </summary>
            public override void Close()
            {
                Exception exception = null;
                while (state != 3)
                {
                    try
                    {
                        if (state != 0)
                        {
                            state = 3;
                            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Vallavan.SymbolReference.MethodChoice>>(@enum);
                        }
                        state = 3;
                        current = null;
                    }
                    catch (Exception e)
                    {
                        Exception e2 = e is System.Runtime.CompilerServices.RuntimeWrappedException ? (Exception)((System.Runtime.CompilerServices.RuntimeWrappedException)e).WrappedException : e;
                        exception = e2;
                    }
                }
                if (exception != null)
                {
                    throw exception;
                }
            }

            /// <summary>
            /// Returns false in states 0 and 3 because no enumerator is held then.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (state)
                    {
                        default:
                            return true;
                        case 0:
                        case 3:
                            return false;
                        case 1:
                            return true;
                    }
                }
            }

            [DebuggerNonUserCode]
            public override Vallavan.Syntax.EventDeclaration LastGenerated
            {
                get { return current; }
            }

            /// <summary>
            /// Restarts over the same items from state 0.
            /// </summary>
            [DebuggerNonUserCode]
            public override IEnumerator<Vallavan.Syntax.EventDeclaration> GetFreshEnumerator()
            {
                return new EventDeclarationSequence(items, null, 0, null);
            }
        }

        /// <summary>
        /// Yields the Trigger payload of each Trigger case (tag 1) with the same four states;
        /// EventTriggerSequence produces the same Trigger type from a different case.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        internal sealed class TriggerSequence : GeneratedSequenceBase<Vallavan.Syntax.Trigger>
        {
            public IEnumerable<Vallavan.SymbolReference.MethodChoice> items;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<Vallavan.SymbolReference.MethodChoice> @enum;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int state;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Vallavan.Syntax.Trigger current;

            public TriggerSequence(IEnumerable<Vallavan.SymbolReference.MethodChoice> items, IEnumerator<Vallavan.SymbolReference.MethodChoice> @enum, int state, Vallavan.Syntax.Trigger current)
            {
                this.items = items;
                this.@enum = @enum;
                this.state = state;
                this.current = current;
            }

            /// <summary>
            /// Walks the source until it finds a tag-1 case, returning 1 with its Trigger in
            /// current, or returns 0 after disposing the source.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<Vallavan.Syntax.Trigger> next)
            {
                if (state == 3)
                {
                    current = null;
                    return 0;
                }
                if (state != 1)
                {
                    if (state != 2)
                    {
                        @enum = items.GetEnumerator();
                        state = 1;
                    }
                    while (@enum.MoveNext())
                    {
                        var methodChoice = @enum.Current;
                        // Tag 1 selects Trigger cases only; EventTrigger cases (tag 6) are left to
                        // EventTriggerSequence.
                        if (methodChoice.Tag == 1)
                        {
                            var trigger = (Vallavan.SymbolReference.MethodChoice.Trigger)methodChoice;
                            // Recording state 2 keeps the enumerator open for the next pull.
                            state = 2;
                            current = trigger.item;
                            return 1;
                        }
                    }
                }
                state = 3;
                LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Vallavan.SymbolReference.MethodChoice>>(@enum);
                @enum = null;
                state = 3;
                current = null;
                return 0;
            }

            /// <summary>
            /// Repeated calls do nothing, because once state is 3 the loop body never runs.
            /// </summary>
            public override void Close()
            {
                Exception exception = null;
                while (state != 3)
                {
                    try
                    {
                        if (state != 0)
                        {
                            state = 3;
                            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Vallavan.SymbolReference.MethodChoice>>(@enum);
                        }
                        state = 3;
                        current = null;
                    }
                    catch (Exception e)
                    {
                        Exception e2 = e is System.Runtime.CompilerServices.RuntimeWrappedException ? (Exception)((System.Runtime.CompilerServices.RuntimeWrappedException)e).WrappedException : e;
                        exception = e2;
                    }
                }
                if (exception != null)
                {
                    throw exception;
                }
            }

            /// <summary>
            /// Closing matters only in states 1 and 2, when the source enumerator may still be
            /// undisposed.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (state)
                    {
                        default:
                            return true;
                        case 0:
                        case 3:
                            return false;
                        case 1:
                            return true;
                    }
                }
            }

            [DebuggerNonUserCode]
            public override Vallavan.Syntax.Trigger LastGenerated
            {
                get { return current; }
            }

            /// <summary>
            /// A fresh TriggerSequence shares items but not the enumerator or the state.
            /// </summary>
            [DebuggerNonUserCode]
            public override IEnumerator<Vallavan.Syntax.Trigger> GetFreshEnumerator()
            {
                return new TriggerSequence(items, null, 0, null);
            }
        }

        /// <summary>
        /// Yields the Trigger carried by each EventTrigger case (tag 6), so event triggers come out
        /// as plain Trigger values kept apart from ordinary triggers.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        internal sealed class EventTriggerSequence : GeneratedSequenceBase<Vallavan.Syntax.Trigger>
        {
            public IEnumerable<Vallavan.SymbolReference.MethodChoice> items;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<Vallavan.SymbolReference.MethodChoice> @enum;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int state;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Vallavan.Syntax.Trigger current;

            public EventTriggerSequence(IEnumerable<Vallavan.SymbolReference.MethodChoice> items, IEnumerator<Vallavan.SymbolReference.MethodChoice> @enum, int state, Vallavan.Syntax.Trigger current)
            {
                this.items = items;
                this.@enum = @enum;
                this.state = state;
                this.current = current;
            }

            /// <summary>
            /// Steps the same way as the other filters, but tests for tag 6.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<Vallavan.Syntax.Trigger> next)
            {
                if (state == 3)
                {
                    current = null;
                    return 0;
                }
                if (state != 1)
                {
                    if (state != 2)
                    {
                        @enum = items.GetEnumerator();
                        state = 1;
                    }
                    while (@enum.MoveNext())
                    {
                        var methodChoice = @enum.Current;
                        // Tag 6 is EventTrigger, the code TryGetMethodKind maps to
                        // MethodKind.EventTrigger.
                        if (methodChoice.Tag == 6)
                        {
                            var eventTrigger = (Vallavan.SymbolReference.MethodChoice.EventTrigger)methodChoice;
                            state = 2;
                            current = eventTrigger.item;
                            return 1;
                        }
                    }
                }
                // Disposes and clears on exhaustion. For example, with items [Method, EventTrigger
                // t], the first call skips the Method and returns 1 with t, and the second call
                // reaches this point and returns 0.
                state = 3;
                LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Vallavan.SymbolReference.MethodChoice>>(@enum);
                @enum = null;
                state = 3;
                current = null;
                return 0;
            }

            /// <summary>
            /// Closing after a partial walk (state 2) disposes the enumerator left open by the last
            /// yield.
            /// </summary>
            public override void Close()
            {
                Exception exception = null;
                while (state != 3)
                {
                    try
                    {
                        if (state != 0)
                        {
                            state = 3;
                            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Vallavan.SymbolReference.MethodChoice>>(@enum);
                        }
                        state = 3;
                        current = null;
                    }
                    catch (Exception e)
                    {
                        Exception e2 = e is System.Runtime.CompilerServices.RuntimeWrappedException ? (Exception)((System.Runtime.CompilerServices.RuntimeWrappedException)e).WrappedException : e;
                        exception = e2;
                    }
                }
                // Rethrows only after state is 3, so the instance counts as finished even when
                // Dispose failed.
                if (exception != null)
                {
                    throw exception;
                }
            }

            /// <summary>
            /// Returns true in states 1 and 2, when stopping early would leave the source
            /// enumerator undisposed.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (state)
                    {
                        default:
                            return true;
                        case 0:
                        case 3:
                            return false;
                        case 1:
                            return true;
                    }
                }
            }

            /// <summary>
            /// The item from the latest GenerateNext that returned 1; it is null before the first
            /// item and after the end.
            /// </summary>
            [DebuggerNonUserCode]
            public override Vallavan.Syntax.Trigger LastGenerated
            {
                get { return current; }
            }

            /// <summary>
            /// Returns an independent enumerator over the same items, starting at state 0.
            /// </summary>
            [DebuggerNonUserCode]
            public override IEnumerator<Vallavan.Syntax.Trigger> GetFreshEnumerator()
            {
                return new EventTriggerSequence(items, null, 0, null);
            }
        }
    }
}
