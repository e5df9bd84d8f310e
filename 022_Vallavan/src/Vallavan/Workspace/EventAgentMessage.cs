/*
 * Defines the message set for an event agent as an F#-style union. An abstract base holds an
 * integer tag, and six nested case classes each represent one message kind, built through a
 * matching New... factory. The receiver branches on Tag, the Is... properties or the Tags
 * constants, then reads the case's fields. Every case except Trigger carries an F# async reply
 * channel the sender can wait on: Subscribe expects an IDisposable back, the others a unit. The
 * DebugView classes and __DebugDisplay only shape how messages look in a debugger.
 */
using System;
using System.Diagnostics;

namespace Vallavan.Workspace
{
    /// <summary>
    /// Abstract, so only the nested case classes can be instantiated; the SumType mapping marks the
    /// type as a union for F# code and reflection that read it.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    internal abstract class EventAgentMessage<T>
    {
        /// <summary>
        /// Set once by the constructor and never changed, so a message's case is fixed at creation.
        /// It is hidden from the debugger because the display and type proxies show the case
        /// instead.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Each case class passes its fixed number here: Cycle 0, Trigger 1, TriggerAsync 2,
        /// Subscribe 3, Unsubscribe 4, Stop 5.
        /// </summary>
        internal EventAgentMessage(int _tag) { this._tag = _tag; }

        /// <summary>
        /// The number in each UnionCase attribute, the value each case passes to the base
        /// constructor and the constant in Tags must all agree. Changing one alone would make F#
        /// pattern matches and the Is... checks disagree about which case a message is.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        internal static EventAgentMessage<T> NewCycle(Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> item) => new EventAgentMessage<T>.Cycle(item);
        /// <summary>
        /// Tests the stored tag rather than the runtime type. For example, NewCycle(channel) builds
        /// a Cycle whose base call stores 0, so IsCycle is true and every other Is... property is
        /// false.
        /// </summary>
        internal bool IsCycle => Tag == 0;
        /// <summary>
        /// Trigger carries only the payload, so its sender gets no reply. TriggerAsync carries the
        /// same payload plus a unit channel the sender can wait on.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        internal static EventAgentMessage<T> NewTrigger(T item) => new EventAgentMessage<T>.Trigger(item);
        internal bool IsTrigger => Tag == 1;
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
        internal static EventAgentMessage<T> NewTriggerAsync(T item1, Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> item2) => new EventAgentMessage<T>.TriggerAsync(item1, item2);
        internal bool IsTriggerAsync => Tag == 2;
        /// <summary>
        /// The reply channel here is typed IDisposable, so the receiver answers with an object the
        /// subscriber can later dispose. The other replying cases answer with unit.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
        internal static EventAgentMessage<T> NewSubscribe(EventHandlerChoice<T> item1, Microsoft.FSharp.Control.FSharpAsyncReplyChannel<IDisposable> item2) => new EventAgentMessage<T>.Subscribe(item1, item2);
        internal bool IsSubscribe => Tag == 3;
        /// <summary>
        /// Unsubscribe identifies its target by an int rather than by a handler, and carries a unit
        /// channel for the receiver's reply.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
        internal static EventAgentMessage<T> NewUnsubscribe(int item1, Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> item2) => new EventAgentMessage<T>.Unsubscribe(item1, item2);
        internal bool IsUnsubscribe => Tag == 4;
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
        internal static EventAgentMessage<T> NewStop(Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> item) => new EventAgentMessage<T>.Stop(item);
        internal bool IsStop => Tag == 5;
        /// <summary>
        /// Read by every Is... property and by IsTerminal; switching on it with the Tags constants
        /// avoids a type test per case.
        /// </summary>
        internal int Tag => _tag;

        /// <summary>
        /// Named constants for switch statements over Tag. Their values must stay equal to the
        /// base-constructor arguments in the case classes.
        /// </summary>
        internal static class Tags
        {
            internal const int Cycle = 0;
            internal const int Trigger = 1;
            internal const int TriggerAsync = 2;
            internal const int Subscribe = 3;
            internal const int Unsubscribe = 4;
            internal const int Stop = 5;
        }
        /// <summary>
        /// Backs the DebuggerDisplay attribute by formatting the message with F#'s %A structured
        /// printer. The nq specifier in the attribute shows the resulting string without quotes.
        /// </summary>
        internal object __DebugDisplay() => Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<EventAgentMessage<T>, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<EventAgentMessage<T>, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
        /// <summary>
        /// Uses the same printer with "%+A", so logging a message shows its case name and fields;
        /// the + flag includes non-public members.
        /// </summary>
        public override string ToString() => Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<EventAgentMessage<T>, string>, Microsoft.FSharp.Core.Unit, string, string, EventAgentMessage<T>>("%+A")).Invoke(this);

        /// <summary>
        /// Same test as IsStop (tag 5), so of the six cases only Stop counts as terminal.
        /// </summary>
        internal bool IsTerminal => Tag == 5;

        /// <summary>
        /// Cycle carries nothing but a unit reply channel, which the receiver answers through
        /// Reply.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(EventAgentMessage<>.CycleDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class Cycle : EventAgentMessage<T>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> item;
            internal Cycle(Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> item) : base(0) { this.item = item; }
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
            internal Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> Item => item;
        }

        /// <summary>
        /// The only case with no reply channel among its fields.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(EventAgentMessage<>.TriggerDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class Trigger : EventAgentMessage<T>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly T item;
            internal Trigger(T item) : base(1) { this.item = item; }
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
            internal T Item => item;
        }

        /// <summary>
        /// Pairs the payload (Item1) with a unit reply channel (Item2); the Field attributes record
        /// their order, 0 and 1, within case 2.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(EventAgentMessage<>.TriggerAsyncDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class TriggerAsync : EventAgentMessage<T>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly T item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> item2;
            internal TriggerAsync(T item1, Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> item2) : base(2) { this.item1 = item1; this.item2 = item2; }
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
            internal T Item1 => item1;
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 1)]
            internal Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> Item2 => item2;
        }

        /// <summary>
        /// Item1 is the EventHandlerChoice&lt;T&gt; to register, and Item2 is the channel on which
        /// the receiver returns the IDisposable.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(EventAgentMessage<>.SubscribeDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class Subscribe : EventAgentMessage<T>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly EventHandlerChoice<T> item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Microsoft.FSharp.Control.FSharpAsyncReplyChannel<IDisposable> item2;
            /// <summary>
            /// Stores both arguments as given, with no null checks, and fixes the tag at 3.
            /// </summary>
            internal Subscribe(EventHandlerChoice<T> item1, Microsoft.FSharp.Control.FSharpAsyncReplyChannel<IDisposable> item2) : base(3) { this.item1 = item1; this.item2 = item2; }
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
            internal EventHandlerChoice<T> Item1 => item1;
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 1)]
            internal Microsoft.FSharp.Control.FSharpAsyncReplyChannel<IDisposable> Item2 => item2;
        }

        /// <summary>
        /// Item1 is the int naming what to remove, and Item2 the unit channel answered afterwards.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(EventAgentMessage<>.UnsubscribeDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class Unsubscribe : EventAgentMessage<T>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> item2;
            internal Unsubscribe(int item1, Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> item2) : base(4) { this.item1 = item1; this.item2 = item2; }
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0)]
            internal int Item1 => item1;
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 1)]
            internal Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> Item2 => item2;
        }

        /// <summary>
        /// Carries only a reply channel, so the sender can wait until the receiver acknowledges the
        /// stop.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(EventAgentMessage<>.StopDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class Stop : EventAgentMessage<T>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> item;
            internal Stop(Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> item) : base(5) { this.item = item; }
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 0)]
            internal Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> Item => item;
        }

        /// <summary>
        /// The DebugView classes are the DebuggerTypeProxy targets named on each case. Their public
        /// properties expose the hidden item fields, so the debugger lists each case's fields under
        /// their Item names.
        /// </summary>
        internal class CycleDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal EventAgentMessage<T>.Cycle _obj;
            /// <summary>
            /// Holds the case instance the debugger passes in; _obj itself is hidden, so only Item
            /// appears.
            /// </summary>
            public CycleDebugView(EventAgentMessage<T>.Cycle obj) { _obj = obj; }
            public Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> Item => _obj.item;
        }

        internal class TriggerDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal EventAgentMessage<T>.Trigger _obj;
            public TriggerDebugView(EventAgentMessage<T>.Trigger obj) { _obj = obj; }
            public T Item => _obj.item;
        }

        internal class TriggerAsyncDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal EventAgentMessage<T>.TriggerAsync _obj;
            public TriggerAsyncDebugView(EventAgentMessage<T>.TriggerAsync obj) { _obj = obj; }
            public T Item1 => _obj.item1;
            public Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> Item2 => _obj.item2;
        }

        /// <summary>
        /// Exposes both Subscribe fields, letting a debugger show the handler choice next to the
        /// IDisposable channel.
        /// </summary>
        internal class SubscribeDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal EventAgentMessage<T>.Subscribe _obj;
            public SubscribeDebugView(EventAgentMessage<T>.Subscribe obj) { _obj = obj; }
            public EventHandlerChoice<T> Item1 => _obj.item1;
            public Microsoft.FSharp.Control.FSharpAsyncReplyChannel<IDisposable> Item2 => _obj.item2;
        }

        internal class UnsubscribeDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal EventAgentMessage<T>.Unsubscribe _obj;
            public UnsubscribeDebugView(EventAgentMessage<T>.Unsubscribe obj) { _obj = obj; }
            public int Item1 => _obj.item1;
            public Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> Item2 => _obj.item2;
        }

        /// <summary>
        /// Shows the Stop case's single reply channel, matching the Item property on Stop.
        /// </summary>
        internal class StopDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal EventAgentMessage<T>.Stop _obj;
            public StopDebugView(EventAgentMessage<T>.Stop obj) { _obj = obj; }
            public Microsoft.FSharp.Control.FSharpAsyncReplyChannel<Microsoft.FSharp.Core.Unit> Item => _obj.item;
        }
    }
}
