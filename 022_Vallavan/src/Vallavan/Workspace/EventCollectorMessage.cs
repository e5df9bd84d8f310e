/*
 * Defines an immutable message type with four cases: a request for a snapshot answered through a
 * reply channel of TSnapshot, subscribe and unsubscribe requests acknowledged through reply
 * channels of Unit, and a notification carrying a TEvent. Callers build messages only through the
 * static New* factories, and each factory creates a nested case class that passes a fixed integer
 * tag to the base constructor. Readers branch on Tag, the Is* properties or a type test, then read
 * the case's Item. Equality, hashing and text output dispatch on the same tag and cast to the
 * matching case class, so each tag must stay paired with exactly one case class.
 */
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Vallavan.Workspace
{
    /// <summary>
    /// Abstract base of the four case classes; its constructor is internal, so only this assembly
    /// can add cases. RequireQualifiedAccess makes F# callers write the type name before a case
    /// name, and the SumType mapping lets FSharp.Core reflection and %A printing treat the type as
    /// a union.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class EventCollectorMessage<TEvent, TSnapshot> : IEquatable<EventCollectorMessage<TEvent, TSnapshot>>, IStructuralEquatable
    {
        /// <summary>
        /// Case discriminator, fixed at construction: 0 GetCollection, 1 Subscribe, 2 Unsubscribe,
        /// 3 OnEvent. It is hidden from the debugger because the case class and Tag already show
        /// it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Asks trimming tools to keep the fields, properties and nested case types, which
        /// FSharp.Core's reflection-based printing and equality reach at run time rather than
        /// through direct references.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes |
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes |
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(EventCollectorMessage<,>))]
        [DebuggerNonUserCode]
        internal EventCollectorMessage(int tag)
        {
            // The tag is written only here and never changes, so every later switch on _tag sees
            // the value the case constructor passed.
            _tag = tag;
        }

        /// <summary>
        /// Wraps the reply channel in a GetCollection case with tag 0; whoever handles the message
        /// answers with a TSnapshot through this channel.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode]
        public static EventCollectorMessage<TEvent, TSnapshot> NewGetCollection(FSharpAsyncReplyChannel<TSnapshot> item)
        {
            // Returned as the base type, so callers must test the tag or the type before they can
            // read Item.
            return new EventCollectorMessage<TEvent, TSnapshot>.GetCollection(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsGetCollection
        {
            [DebuggerNonUserCode]
            get
            {
                // True only for messages built by NewGetCollection, since tag 0 is passed solely
                // by the GetCollection constructor.
                return _tag == 0;
            }
        }

        /// <summary>
        /// Builds a Subscribe case with tag 1; its Unit reply channel carries only an
        /// acknowledgement, not a value.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode]
        public static EventCollectorMessage<TEvent, TSnapshot> NewSubscribe(FSharpAsyncReplyChannel<Unit> item)
        {
            return new EventCollectorMessage<TEvent, TSnapshot>.Subscribe(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSubscribe
        {
            [DebuggerNonUserCode]
            get
            {
                // Tag 1 check; matches the base(1) call in the Subscribe constructor.
                return _tag == 1;
            }
        }

        /// <summary>
        /// Builds an Unsubscribe case with tag 2; it has the same payload type as Subscribe and
        /// differs from it only by tag and case class.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        [DebuggerNonUserCode]
        public static EventCollectorMessage<TEvent, TSnapshot> NewUnsubscribe(FSharpAsyncReplyChannel<Unit> item)
        {
            return new EventCollectorMessage<TEvent, TSnapshot>.Unsubscribe(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsUnsubscribe
        {
            [DebuggerNonUserCode]
            get
            {
                // Tag 2 check; a Subscribe and an Unsubscribe wrapping the same channel never test
                // equal because their tags differ.
                return _tag == 2;
            }
        }

        /// <summary>
        /// Builds an OnEvent case with tag 3 carrying the event value, stored as given without any
        /// copy or check.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        [DebuggerNonUserCode]
        public static EventCollectorMessage<TEvent, TSnapshot> NewOnEvent(TEvent item)
        {
            return new EventCollectorMessage<TEvent, TSnapshot>.OnEvent(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOnEvent
        {
            [DebuggerNonUserCode]
            get
            {
                // Tag 3 check for the only case whose payload is a TEvent rather than a reply
                // channel.
                return _tag == 3;
            }
        }
        /// <summary>
        /// Exposes the raw discriminator, 0 to 3, for callers that switch on an integer instead of
        /// testing types.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag;
            }
        }

        /// <summary>
        /// Gives the text shown by the DebuggerDisplay attribute on this class and on each case
        /// class, using a format string that differs from the one in ToString.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Builds an F# printf formatter from the format string and applies it to this
            // instance, so the case name and payload come from FSharp.Core's structured printing.
            return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<
                    FSharpFunc<EventCollectorMessage<TEvent, TSnapshot>,
                    string>,
                    Unit,
                    string,
                    string,
                    string>("%+0.8A")
                ).Invoke(this);
        }

        /// <summary>
        /// Formats with %A, which prints the case name followed by its Item, so the output depends
        /// on how the payload type prints.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat
                    <FSharpFunc<EventCollectorMessage<TEvent, TSnapshot>,
                    string>,
                    Unit,
                    string,
                    string,
                    EventCollectorMessage<TEvent, TSnapshot>>("%+A")
                ).Invoke(this);
        }

        /// <summary>
        /// Mixes the case tag with the payload's hash, so equal payloads under different cases
        /// usually give different hashes; the comparer decides how the payload itself is hashed.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this is not null)
            {
                int hashed = 0;
                // Each branch casts to the case class that matches the tag; the cast cannot fail
                // while the tag-to-class pairing holds.
                switch (_tag)
                {
                    case 0:
                        {
                            var fields = (this as GetCollection)!;
                            hashed = 0;
                            // Seeds the hash with the tag, then adds the payload hash to (tag <<
                            // 6) + (tag >> 2) minus a fixed constant, computed in unsigned
                            // arithmetic that may wrap. For tag 0 the shifted part is 0, so only
                            // the constant and the item hash remain.
                            hashed = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpAsyncReplyChannel<TSnapshot>>(comp, fields.item) + (int)(((uint)hashed << 6) + ((uint)hashed >> 2) - 1640531527u);
                        }
                        break;
                    case 1:
                        {
                            var fields = (this as Subscribe)!;
                            hashed = 1;
                            // Tag 1 example: (1 << 6) + (1 >> 2) = 64 + 0 = 64, then the constant
                            // is subtracted, the wrapped result is cast to int and added to the
                            // channel's hash.
                            hashed = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpAsyncReplyChannel<Unit>>(comp, fields.item) + (int)(((uint)hashed << 6) + ((uint)hashed >> 2) - 1640531527u);
                        }
                        break;
                    case 2:
                        {
                            var fields = (this as Unsubscribe)!;
                            hashed = 2;
                            // Tag 2 gives (2 << 6) + (2 >> 2) = 128 + 0 = 128 before the constant,
                            // which keeps it apart from a Subscribe holding the same channel.
                            hashed = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpAsyncReplyChannel<Unit>>(comp, fields.item) + (int)(((uint)hashed << 6) + ((uint)hashed >> 2) - 1640531527u);
                        }
                        break;
                    case 3:
                        {
                            var fields = (this as OnEvent)!;
                            hashed = 3;
                            // The event is hashed through the supplied comparer, so structural
                            // comparers hash a TEvent that is an F# record or union by its
                            // content.
                            hashed = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<TEvent>(comp, fields.item) + (int)(((uint)hashed << 6) + ((uint)hashed >> 2) - 1640531527u);
                        }
                        break;
                }

                return hashed;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Sealed so case classes cannot change hashing; it uses FSharp.Core's generic equality
        /// comparer, which agrees with the parameterless Equals below.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Structural equality under a caller-supplied comparer: two messages are equal only when
        /// their tags match and their payloads are equal under that comparer.
        /// </summary>
        public bool Equals(EventCollectorMessage<TEvent, TSnapshot> obj, IEqualityComparer comp)
        {
            if (this is not null)
            {
                if (obj is not null)
                {
                    // The tag check runs first and short-circuits, so both casts in the chosen
                    // branch target the same case class; tags outside 0 to 3 compare unequal.
                    return (this._tag == obj._tag) && (
                        this._tag switch
                        {
                            0 =>
                                LanguagePrimitives.HashCompare.
                                GenericEqualityWithComparerIntrinsic<FSharpAsyncReplyChannel<TSnapshot>>(comp, ((GetCollection)this).item,
                                                                                                         ((GetCollection)obj).item),
                            1 =>
                                LanguagePrimitives.HashCompare.
                                GenericEqualityWithComparerIntrinsic<FSharpAsyncReplyChannel<Unit>>(comp, ((Subscribe)this).item,
                                                                                                    ((Subscribe)obj).item),
                            2 =>
                                LanguagePrimitives.HashCompare.
                                GenericEqualityWithComparerIntrinsic<FSharpAsyncReplyChannel<Unit>>(comp, ((Unsubscribe)this).item,
                                                                                                    ((Unsubscribe)obj).item),
                            3 =>
                                LanguagePrimitives.HashCompare.
                                GenericEqualityWithComparerIntrinsic<TEvent>(comp, ((OnEvent)this).item, ((OnEvent)obj).item),
                            _ =>
                                false
                        }
                    );
                }
                else
                {
                    // A non-null message never equals null.
                    return false;
                }
            }
            else
            {
                return obj is null;
            }
        }

        /// <summary>
        /// Entry point for IStructuralEquatable: anything that is not this message type, null
        /// included, is unequal; otherwise it defers to the typed overload.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is EventCollectorMessage<TEvent, TSnapshot> v &&
                   Equals(v, comp);
        }
        /// <summary>
        /// Equality used by == in F# and by Equals(object). It uses FSharp.Core's ER comparison,
        /// which treats NaN as equal to itself so that a value always equals itself, whereas the
        /// comparer overload follows whatever comparer it is given.
        /// </summary>
        public bool Equals(EventCollectorMessage<TEvent, TSnapshot> obj)
        {
            if (this is not null)
            {
                if (obj is not null)
                {
                    // Same tag-first dispatch as the comparer overload, so the casts can only
                    // reach matching case classes.
                    return (this._tag == obj._tag) && (
                        this._tag switch
                        {
                            0 =>
                                LanguagePrimitives.HashCompare.
                                GenericEqualityERIntrinsic<FSharpAsyncReplyChannel<TSnapshot>>(((GetCollection)this).item,
                                                                                               ((GetCollection)obj).item),
                            1 =>
                                LanguagePrimitives.HashCompare.
                                GenericEqualityERIntrinsic<FSharpAsyncReplyChannel<Unit>>(((Subscribe)this).item,
                                                                                          ((Subscribe)obj).item),
                            2 =>
                                LanguagePrimitives.HashCompare.
                                GenericEqualityERIntrinsic<FSharpAsyncReplyChannel<Unit>>(((Unsubscribe)this).item,
                                                                                          ((Unsubscribe)obj).item),
                            3 =>
                                LanguagePrimitives.HashCompare.
                                GenericEqualityERIntrinsic<TEvent>(((OnEvent)this).item, ((OnEvent)obj).item),
                            _ =>
                                false
                        }
                    );
                }
                else
                {
                    // A non-null message never equals null.
                    return false;
                }
            }
            else
            {
                return obj is null;
            }
        }

        /// <summary>
        /// Sealed so all cases share one equality; a non-message or null argument gives false
        /// before any tag is read.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            return obj is EventCollectorMessage<TEvent, TSnapshot> v &&
                   Equals(v);
        }

        /// <summary>
        /// Snapshot-request case, tag 0; its constructor is internal, so outside code obtains it
        /// only through NewGetCollection.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(EventCollectorMessage<,>.GetCollectionDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [SpecialName]
        public class GetCollection : EventCollectorMessage<TEvent, TSnapshot>
        {
            /// <summary>
            /// Reply channel the handler answers on; readonly, so the message is immutable once
            /// built.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpAsyncReplyChannel<TSnapshot> item;

            [System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties |
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields,
                typeof(EventCollectorMessage<,>))]
            [DebuggerNonUserCode]
            internal GetCollection(FSharpAsyncReplyChannel<TSnapshot> item) : base(0)
            {
                // Stores the channel as given; the base call has already fixed the tag to 0.
                this.item = item;
            }

            /// <summary>
            /// Public read access to the channel; the mapping marks it as field 0 of case 0 for
            /// FSharp.Core reflection.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public FSharpAsyncReplyChannel<TSnapshot> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Subscribe case, tag 1, built only through NewSubscribe.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(EventCollectorMessage<,>.SubscribeDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [SpecialName]
        public class Subscribe : EventCollectorMessage<TEvent, TSnapshot>
        {
            /// <summary>
            /// Channel used to acknowledge the subscription with a Unit reply.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpAsyncReplyChannel<Unit> item;

            [System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties |
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields,
                typeof(EventCollectorMessage<,>))]
            [DebuggerNonUserCode]
            internal Subscribe(FSharpAsyncReplyChannel<Unit> item) : base(1)
            {
                // Stores the acknowledgement channel; base(1) fixes the tag.
                this.item = item;
            }

            /// <summary>
            /// Field 0 of case 1 for FSharp.Core reflection.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public FSharpAsyncReplyChannel<Unit> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Unsubscribe case, tag 2, built only through NewUnsubscribe; same shape as Subscribe but
        /// a separate class, so type tests and equality keep the two apart.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(EventCollectorMessage<,>.UnsubscribeDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [SpecialName]
        public class Unsubscribe : EventCollectorMessage<TEvent, TSnapshot>
        {
            /// <summary>
            /// Channel used to acknowledge the unsubscription with a Unit reply.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpAsyncReplyChannel<Unit> item;

            [System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties |
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields,
                typeof(EventCollectorMessage<,>))]
            [DebuggerNonUserCode]
            internal Unsubscribe(FSharpAsyncReplyChannel<Unit> item) : base(2)
            {
                // Stores the acknowledgement channel; base(2) fixes the tag.
                this.item = item;
            }

            /// <summary>
            /// Field 0 of case 2 for FSharp.Core reflection.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public FSharpAsyncReplyChannel<Unit> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Event-notification case, tag 3, built only through NewOnEvent; it is the only case that
        /// carries no reply channel.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(EventCollectorMessage<,>.OnEventDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [SpecialName]
        public class OnEvent : EventCollectorMessage<TEvent, TSnapshot>
        {
            /// <summary>
            /// The event value carried by the message; equality and hashing of the whole message
            /// depend on this value's own equality.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly TEvent item;

            [System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties |
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields,
                typeof(EventCollectorMessage<,>))]
            [DebuggerNonUserCode]
            internal OnEvent(TEvent item) : base(3)
            {
                // Stores the event as given; base(3) fixes the tag.
                this.item = item;
            }

            /// <summary>
            /// Field 0 of case 3 for FSharp.Core reflection.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public TEvent Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for GetCollection: when a GetCollection is expanded, the debugger shows
        /// this view's Item in place of the hidden internal field and tag.
        /// </summary>
        [SpecialName]
        internal class GetCollectionDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal EventCollectorMessage<TEvent, TSnapshot>.GetCollection _obj;

            [System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties |
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields,
                typeof(EventCollectorMessage<,>))]
            [DebuggerNonUserCode]
            public GetCollectionDebugView(EventCollectorMessage<TEvent, TSnapshot>.GetCollection obj)
            {
                // Keeps the inspected instance; the view only reads from it.
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public FSharpAsyncReplyChannel<TSnapshot> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Reads the internal field directly, bypassing the case's public property.
                    return _obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for Subscribe that shows only its acknowledgement channel.
        /// </summary>
        [SpecialName]
        internal class SubscribeDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal EventCollectorMessage<TEvent, TSnapshot>.Subscribe _obj;

            [System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties |
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields,
                typeof(EventCollectorMessage<,>))]
            [DebuggerNonUserCode]
            public SubscribeDebugView(EventCollectorMessage<TEvent, TSnapshot>.Subscribe obj)
            {
                // Keeps the inspected Subscribe for Item to read.
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public FSharpAsyncReplyChannel<Unit> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for Unsubscribe that shows only its acknowledgement channel.
        /// </summary>
        [SpecialName]
        internal class UnsubscribeDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal EventCollectorMessage<TEvent, TSnapshot>.Unsubscribe _obj;

            [System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties |
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields,
                typeof(EventCollectorMessage<,>))]
            [DebuggerNonUserCode]
            public UnsubscribeDebugView(EventCollectorMessage<TEvent, TSnapshot>.Unsubscribe obj)
            {
                // Keeps the inspected Unsubscribe for Item to read.
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public FSharpAsyncReplyChannel<Unit> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for OnEvent that shows only the carried event.
        /// </summary>
        [SpecialName]
        internal class OnEventDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal EventCollectorMessage<TEvent, TSnapshot>.OnEvent _obj;

            [System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties |
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields,
                typeof(EventCollectorMessage<,>))]
            [DebuggerNonUserCode]
            public OnEventDebugView(EventCollectorMessage<TEvent, TSnapshot>.OnEvent obj)
            {
                // Keeps the inspected OnEvent for Item to read.
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public TEvent Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Returns the event itself, so the debugger then expands it with TEvent's own
                    // display.
                    return _obj.item;
                }
            }
        }
    }
}
