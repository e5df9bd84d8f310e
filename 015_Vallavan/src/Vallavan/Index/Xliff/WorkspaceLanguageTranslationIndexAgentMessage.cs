/*
 * Defines the message an index agent receives, as a closed set of four cases told apart by an
 * integer tag: Create (0), Destroy (1), DestroyAll (2) and Dispose (3). Create and Destroy are
 * nested subclasses that carry an array of ObjectLanguageTranslationKey, and Create also carries
 * an FSharpAsyncReplyChannel<Unit> for replying to the sender. DestroyAll and Dispose carry no
 * data, so each is one shared static instance. Equality and hashing read the tag first and then
 * compare or fold only that case's payload fields.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Vallavan.Index.Xliff
{
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    internal class WorkspaceLanguageTranslationIndexAgentMessage : IEquatable<WorkspaceLanguageTranslationIndexAgentMessage>, System.Collections.IStructuralEquatable
    {
        /// <summary>
        /// Case number fixed at construction; the Is* properties, Tag, Equals and GetHashCode all
        /// switch on it, so it must stay within 0 to 3.
        /// </summary>
        internal readonly int _tag;
        /// <summary>
        /// Payload-free cases are built once and reused; Equals treats two of them as equal when
        /// their tags match, so a fresh instance with tag 2 still compares equal to this one.
        /// </summary>
        internal static readonly WorkspaceLanguageTranslationIndexAgentMessage _unique_DestroyAll = new WorkspaceLanguageTranslationIndexAgentMessage(2);
        internal static readonly WorkspaceLanguageTranslationIndexAgentMessage _unique_Dispose = new WorkspaceLanguageTranslationIndexAgentMessage(3);

        /// <summary>
        /// Sets only the tag; Create passes 0 and Destroy passes 1, while tags 2 and 3 are used
        /// only by the shared instances above.
        /// </summary>
        internal WorkspaceLanguageTranslationIndexAgentMessage(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Factory for case 0; item1 holds the keys and item2 is the channel through which the
        /// receiver replies with Unit.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        internal static WorkspaceLanguageTranslationIndexAgentMessage NewCreate(ImmutableArray<ObjectLanguageTranslationKey> item1, FSharpAsyncReplyChannel<Unit> item2)
        {
            return new Create(item1, item2);
        }

        internal bool IsCreate => Tag == 0;

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        internal static WorkspaceLanguageTranslationIndexAgentMessage NewDestroy(ImmutableArray<ObjectLanguageTranslationKey> item)
        {
            return new Destroy(item);
        }

        internal bool IsDestroy => Tag == 1;

        /// <summary>
        /// Returns the same static instance on every call rather than allocating a new one.
        /// </summary>
        internal static WorkspaceLanguageTranslationIndexAgentMessage DestroyAll { [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get => _unique_DestroyAll; }

        internal bool IsDestroyAll => Tag == 2;

        internal static WorkspaceLanguageTranslationIndexAgentMessage Dispose { [CompilationMapping(SourceConstructFlags.UnionCase, 3)] get => _unique_Dispose; }

        internal bool IsDispose => Tag == 3;

        internal int Tag => _tag;

        /// <summary>
        /// Backs the DebuggerDisplay attribute, printing the value with the %+0.8A format.
        /// </summary>
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<WorkspaceLanguageTranslationIndexAgentMessage, string>, Unit, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<WorkspaceLanguageTranslationIndexAgentMessage, string>, Unit, string, string>("%+A")).Invoke(this);
        }

        /// <summary>
        /// For Create, item2 is folded into the hash before item1, and for Destroy the single item
        /// is folded. Each step computes a = -1640531527 + (hash(x) + ((a &lt;&lt; 6) + (a &gt;&gt;
        /// 2))), with the comparer passed on to each field.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                int a = 0;
                switch (Tag)
                {
                    case 0:
                        var b = (Create)this;
                        // Starting from 0 makes the first step reduce to -1640531527 +
                        // hash(item2), because both shifts of 0 are 0.
                        a = 0;
                        a = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, b.item2) + ((a << 6) + (a >> 2)));
                        a = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, b.item1) + ((a << 6) + (a >> 2)));
                        return a;
                    case 1:
                        var c = (Destroy)this;
                        a = 1;
                        // With a = 1 the shift term is (1 << 6) + (1 >> 2) = 64 + 0, so the result
                        // is -1640531527 + hash(item) + 64.
                        a = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, c.item) + ((a << 6) + (a >> 2)));
                        return a;
                    default:
                        break;
                }
                // DestroyAll and Dispose hash to their tag, 2 or 3.
                return _tag;
            }
            return 0;
        }

        /// <summary>
        /// Uses LanguagePrimitives.GenericEqualityComparer, so this hash is consistent with the
        /// parameterless Equals.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Different tags are never equal. For Create, item1 is compared first and item2 only if
        /// item1 matches; every field comparison goes through the given comparer.
        /// </summary>
        internal bool Equals(WorkspaceLanguageTranslationIndexAgentMessage obj, System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    var a = _tag;
                    var b = obj._tag;
                    if (a == b)
                    {
                        switch (Tag)
                        {
                            case 0:
                                var c = (Create)this;
                                var e = (Create)obj;
                                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, c.item1, e.item1))
                                {
                                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, c.item2, e.item2);
                                }

                                return false;
                            case 1:
                                var g = (Destroy)this;
                                var i = (Destroy)obj;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, g.item, i.item);
                            default:
                                break;
                        }
                        // Reached only for tags 2 and 3, which have no fields, so matching tags
                        // are enough.
                        return true;
                    }

                    return false;
                }

                return false;
            }

            // Returns true only when obj is also null.
            return !(obj != null);
        }
        /// <summary>
        /// Any object that is not this union type gives false rather than throwing.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            if (obj is WorkspaceLanguageTranslationIndexAgentMessage a)
            {
                return Equals(a, comp);
            }

            return false;
        }

        /// <summary>
        /// Same tag-then-fields order as the comparer overload, but the fields are compared with
        /// GenericEqualityERIntrinsic instead of a caller-supplied comparer.
        /// </summary>
        public bool Equals(WorkspaceLanguageTranslationIndexAgentMessage obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    var a = _tag;
                    var b = obj._tag;
                    if (a == b)
                    {
                        switch (Tag)
                        {
                            case 0:
                                var c = (Create)this;
                                var e = (Create)obj;
                                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(c.item1, e.item1))
                                {
                                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(c.item2, e.item2);
                                }

                                return false;
                            case 1:
                                var g = (Destroy)this;
                                var i = (Destroy)obj;
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(g.item, i.item);
                            default:
                                break;
                        }
                        return true;
                    }

                    return false;
                }

                return false;
            }

            return !(obj != null);
        }

        /// <summary>
        /// Type-checks obj and hands off to the typed Equals.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            if (obj is WorkspaceLanguageTranslationIndexAgentMessage a)
            {
                return Equals(a);
            }

            return false;
        }

        [Serializable]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Diagnostics.DebuggerTypeProxy(typeof(CreateCaseDebugView))]
        internal class Create : WorkspaceLanguageTranslationIndexAgentMessage
        {
            /// <summary>
            /// Keys the receiver is asked to create.
            /// </summary>
            internal readonly ImmutableArray<ObjectLanguageTranslationKey> item1;
            /// <summary>
            /// The receiver replies on this channel, with the Unit value, to answer a Create
            /// message.
            /// </summary>
            internal readonly FSharpAsyncReplyChannel<Unit> item2;

            internal Create(ImmutableArray<ObjectLanguageTranslationKey> item1, FSharpAsyncReplyChannel<Unit> item2) : base(0)
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            /// <summary>
            /// Marks Item1 as field 0 of union case 0, and Item2 below as field 1.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            internal ImmutableArray<ObjectLanguageTranslationKey> Item1 => item1;
            [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
            internal FSharpAsyncReplyChannel<Unit> Item2 => item2;
        }

        [Serializable]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Diagnostics.DebuggerTypeProxy(typeof(DestroyCaseDebugView))]
        internal class Destroy : WorkspaceLanguageTranslationIndexAgentMessage
        {
            /// <summary>
            /// Keys the receiver is asked to destroy.
            /// </summary>
            internal readonly ImmutableArray<ObjectLanguageTranslationKey> item;

            internal Destroy(ImmutableArray<ObjectLanguageTranslationKey> item) : base(1)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            internal ImmutableArray<ObjectLanguageTranslationKey> Item => item;
        }

        /// <summary>
        /// Debugger proxy that shows a Create message's two fields instead of its raw members.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal class CreateCaseDebugView
        {
            internal Create _obj;

            public CreateCaseDebugView(Create obj)
            {
                _obj = obj;
            }

            public ImmutableArray<ObjectLanguageTranslationKey> Item1 => _obj.item1;

            public FSharpAsyncReplyChannel<Unit> Item2 => _obj.item2;
        }

        /// <summary>
        /// Debugger proxy that shows the single key array of a Destroy message.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal class DestroyCaseDebugView
        {
            internal Destroy _obj;

            public DestroyCaseDebugView(Destroy obj)
            {
                _obj = obj;
            }

            public ImmutableArray<ObjectLanguageTranslationKey> Item => _obj.item;
        }
    }
}
