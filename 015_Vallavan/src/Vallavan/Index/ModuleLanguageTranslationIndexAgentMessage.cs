/*
 * Defines three agent message cases, Create, CreateCompleted and Destroy, each carrying a reply
 * channel of unit; CreateCompleted also carries a read-only dictionary of
 * ApplicableTranslationUnit values keyed by string. Callers build messages through the NewCreate,
 * NewCreateCompleted and NewDestroy factories and tell them apart with the Is properties or Tag.
 * Equality and hashing both work out the case number first and then compare or fold that case's
 * payload fields. Two messages are therefore equal only when they are the same case with equal
 * fields.
 */
using Microsoft.FSharp.Control;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Vallavan.Index;

/// <summary>
/// Abstract base of the message cases; the nested Create, CreateCompleted and Destroy classes are
/// the concrete cases, and the internal constructor keeps other subclasses inside this assembly.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
internal abstract class ModuleLanguageTranslationIndexAgentMessage : IEquatable<ModuleLanguageTranslationIndexAgentMessage>, IStructuralEquatable
{
    internal ModuleLanguageTranslationIndexAgentMessage()
    {
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    internal static ModuleLanguageTranslationIndexAgentMessage NewCreate(FSharpAsyncReplyChannel<Unit> item) => new Create(item);

    internal bool IsCreate => this is Create;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    internal static ModuleLanguageTranslationIndexAgentMessage NewCreateCompleted(FSharpAsyncReplyChannel<Unit> item1, IReadOnlyDictionary<string, ApplicableTranslationUnit> item2) => new CreateCompleted(item1, item2);

    internal bool IsCreateCompleted => this is CreateCompleted;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    internal static ModuleLanguageTranslationIndexAgentMessage NewDestroy(FSharpAsyncReplyChannel<Unit> item) => new Destroy(item);

    internal bool IsDestroy => this is Destroy;

    /// <summary>
    /// Tag numbers match the UnionCase indices on the factories: Destroy is 2, CreateCompleted is
    /// 1, and anything else falls through to 0, which is Create.
    /// </summary>
    internal int Tag
    {
        get
        {
            int tag;

            if (this is Destroy)
            {
                tag = 2;
            } else
            {
                if (this is CreateCompleted)
                {
                    tag = 1;
                } else
                {
                    tag = 0;
                }
            }

            return tag;
        }
    }

    /// <summary>
    /// Backs the DebuggerDisplay attribute above; the nq specifier shows the formatted string
    /// without surrounding quotes.
    /// </summary>
    internal object __DebugDisplay()
    {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ModuleLanguageTranslationIndexAgentMessage, string>>(new PrintfFormat<FSharpFunc<ModuleLanguageTranslationIndexAgentMessage, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ModuleLanguageTranslationIndexAgentMessage, string>>(new PrintfFormat<FSharpFunc<ModuleLanguageTranslationIndexAgentMessage, string>, Unit, string, string, ModuleLanguageTranslationIndexAgentMessage>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Folds the payload of the current case into a hash seeded with that case's Tag, so the same
    /// field values in different cases usually hash differently.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            switch (this)
            {
                case Create create:
                {
                    // The seed equals Tag (0 for Create, 1 for CreateCompleted, 2 for Destroy).
                    var hash = 0;

                    // With seed 0, (0 << 6) + (0 >> 2) is 0, so a Create hash is just -1640531527
                    // plus the reply channel's hash.
                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, create.item) +

                    ((hash << 6) + (hash >> 2)));

                    return hash;
                }

                case CreateCompleted createCompleted:
                {
                    var hash = 1;

                    // Item2 is folded before item1; with seed 1 the mix term is (1 << 6) + (1 >>
                    // 2) = 64, giving -1640531527 + (dictionaryHash + 64) before the channel is
                    // folded in. Swapping the two steps changes every CreateCompleted hash.
                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, createCompleted.item2) + ((hash << 6) + (hash >> 2)));

                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, createCompleted.item1) +

                    ((hash << 6) + (hash >> 2)));

                    return hash;
                }

                case Destroy destroy:
                {
                    var hash = 2;

                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, destroy.item) + ((hash << 6) + (hash >> 2)));

                    return hash;
                }

                default:
                {
                    // Reached only by a subclass that is none of the three cases, which then
                    // hashes to 0.
                    return 0;
                }
            }
        } else
        {
            return 0;
        }
    }

    /// <summary>
    /// Uses the generic equality comparer so the hash matches Equals(object), which routes to the
    /// typed Equals without a custom comparer.
    /// </summary>
    public sealed override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Structural equality that hands the caller's comparer down to each payload comparison; an
    /// object that is not a message is never equal.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj is ModuleLanguageTranslationIndexAgentMessage moduleLanguageTranslationIndexAgentMessage)
            {
                static int TagOf(ModuleLanguageTranslationIndexAgentMessage message)
                {
                    int tag;

                    if (message is Destroy)
                    {
                        tag = 2;
                    } else
                    {
                        if (message is CreateCompleted)
                        {
                            tag = 1;
                        } else
                        {
                            tag = 0;
                        }
                    }

                    return tag;
                }

                // Tags are compared before any cast, so a mismatch returns false and the casts
                // below only run on objects of the same case.
                var num = TagOf(this);

                var num2 = TagOf(moduleLanguageTranslationIndexAgentMessage);

                if (num == num2)
                {
                    switch (this)
                    {
                        case Create create:
                        {
                            // This cast cannot throw, because equal tags mean obj is also a
                            // Create.
                            var create2 = (Create)moduleLanguageTranslationIndexAgentMessage;

                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, create.item, create2.item);
                        }

                        case CreateCompleted createCompleted:
                        {
                            var createCompleted2 = (CreateCompleted)moduleLanguageTranslationIndexAgentMessage;

                            // Fields are compared in declaration order, and the dictionary is only
                            // compared when the reply channels match.
                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, createCompleted.item1, createCompleted2.item1))
                            {
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, createCompleted.item2, createCompleted2.item2);
                            }

                            return false;
                        }

                        case Destroy destroy:
                        {
                            var destroy2 = (Destroy)moduleLanguageTranslationIndexAgentMessage;

                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, destroy.item, destroy2.item);
                        }

                        default:
                        {
                            // Only a subclass outside the three cases gets here, and two such
                            // messages with equal tags count as equal.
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
    /// Typed equality with the same tag-then-fields logic, but payloads are compared with the
    /// library's default generic equality rather than a supplied comparer.
    /// </summary>
    public bool Equals(ModuleLanguageTranslationIndexAgentMessage obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                // The same tag computation as Tag, repeated locally so the comparison of this and
                // obj needs no virtual call.
                static int TagOf(ModuleLanguageTranslationIndexAgentMessage message)
                {
                    int tag;

                    if (message is Destroy)
                    {
                        tag = 2;
                    } else
                    {
                        if (message is CreateCompleted)
                        {
                            tag = 1;
                        } else
                        {
                            tag = 0;
                        }
                    }

                    return tag;
                }

                var num = TagOf(this);

                var num2 = TagOf(obj);

                if (num == num2)
                {
                    switch (this)
                    {
                        case Create create:
                        {
                            var create2 = (Create)obj;

                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(create.item, create2.item);
                        }

                        case CreateCompleted createCompleted:
                        {
                            var createCompleted2 = (CreateCompleted)obj;

                            // As in the comparer overload, the dictionary is compared only after
                            // the channels match.
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(createCompleted.item1, createCompleted2.item1))
                            {
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(createCompleted.item2, createCompleted2.item2);
                            }

                            return false;
                        }

                        case Destroy destroy:
                        {
                            var destroy2 = (Destroy)obj;

                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(destroy.item, destroy2.item);
                        }
                    }

                    // Reached only for a subclass outside the three cases whose tag matched.
                    return true;
                }

                return false;
            }

            return false;
        }

        return obj == null;
    }

    /// <summary>
    /// Any non-message object, including null, is unequal; everything else goes to the typed
    /// Equals, which GetHashCode mirrors.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        if (obj is ModuleLanguageTranslationIndexAgentMessage moduleLanguageTranslationIndexAgentMessage)
        {
            return Equals(moduleLanguageTranslationIndexAgentMessage);
        }

        return false;
    }

    [System.Serializable]
    internal class Create : ModuleLanguageTranslationIndexAgentMessage
    {
        /// <summary>
        /// Reply channel the agent uses to acknowledge a Create request with a unit value.
        /// </summary>
        internal readonly FSharpAsyncReplyChannel<Unit> item;

        internal Create(FSharpAsyncReplyChannel<Unit> item)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        internal FSharpAsyncReplyChannel<Unit> Item => item;
    }

    [System.Serializable]
    internal class CreateCompleted : ModuleLanguageTranslationIndexAgentMessage
    {
        /// <summary>
        /// Reply channel carried through completion, so the agent can answer the sender of the
        /// original request.
        /// </summary>
        internal readonly FSharpAsyncReplyChannel<Unit> item1;

        /// <summary>
        /// Completed translation units keyed by string; equality and hashing compare this
        /// dictionary through the generic equality of the library.
        /// </summary>
        internal readonly IReadOnlyDictionary<string, ApplicableTranslationUnit> item2;

        internal CreateCompleted(FSharpAsyncReplyChannel<Unit> item1, IReadOnlyDictionary<string, ApplicableTranslationUnit> item2)
        {
            this.item1 = item1;
            this.item2 = item2;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        internal FSharpAsyncReplyChannel<Unit> Item1 => item1;

        [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
        internal IReadOnlyDictionary<string, ApplicableTranslationUnit> Item2 => item2;
    }

    [System.Serializable]
    internal class Destroy : ModuleLanguageTranslationIndexAgentMessage
    {
        /// <summary>
        /// Reply channel the agent uses to acknowledge a Destroy request with a unit value.
        /// </summary>
        internal readonly FSharpAsyncReplyChannel<Unit> item;

        internal Destroy(FSharpAsyncReplyChannel<Unit> item)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        internal FSharpAsyncReplyChannel<Unit> Item => item;
    }
}
