/*
 * Defines the messages one agent accepts as a tagged class hierarchy. Each message carries an
 * integer Tag, the New factories and shared instances build the messages, and the handler reads
 * the tag or the case class to dispatch. Find, InitiateCreate and CreateAndReply carry a reply
 * channel through which the agent sends its answer back to the waiting caller. Destroy, DestroyAll
 * and Dispose carry none, so their senders receive no confirmation.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Vallavan.Index;

/// <summary>
/// Messages of the module-level workspace translation agent. Cases with a reply channel must be
/// answered exactly once.
/// </summary>
[Serializable]
internal abstract class WorkspaceLanguageTranslationIndexAgentMessage
{
    /// <summary>
    /// Each constant names one case; Tag holds one of them and the Is properties compare against
    /// it.
    /// </summary>
    internal static class Tags
    {
        public const int FindModuleLanguageTranslationIndex = 0;
        public const int InitiateCreate = 1;
        public const int CreateAndReply = 2;
        public const int Destroy = 3;
        public const int DestroyAll = 4;
        public const int Dispose = 5;
    }

    /// <summary>
    /// DestroyAll and Dispose have no payload, so one Simple instance per tag is created once and
    /// handed out for every such message.
    /// </summary>
    internal static readonly WorkspaceLanguageTranslationIndexAgentMessage _unique_DestroyAll = new Simple(Tags.DestroyAll);
    internal static readonly WorkspaceLanguageTranslationIndexAgentMessage _unique_Dispose = new Simple(Tags.Dispose);

    /// <summary>
    /// Set once here and never changed, so a message's case cannot shift after it is queued.
    /// </summary>
    internal WorkspaceLanguageTranslationIndexAgentMessage(int tag) => Tag = tag;

    internal int Tag { get; }

    /// <summary>
    /// Asks for the agent of one module-language key; the reply is an option, so the channel can
    /// answer with none.
    /// </summary>
    internal static WorkspaceLanguageTranslationIndexAgentMessage NewFindModuleLanguageTranslationIndex(
        FSharpAsyncReplyChannel<FSharpOption<ModuleLanguageTranslationIndexAgent>> item1, ModuleLanguageKey item2) =>
        new FindModuleLanguageTranslationIndex(item1, item2);
    internal bool IsFindModuleLanguageTranslationIndex => Tag == Tags.FindModuleLanguageTranslationIndex;

    /// <summary>
    /// InitiateCreate and CreateAndReply have identical payloads, a reply channel for an array of
    /// agents and an array of keys, so only the tag or case class tells them apart.
    /// </summary>
    internal static WorkspaceLanguageTranslationIndexAgentMessage NewInitiateCreate(
        FSharpAsyncReplyChannel<ImmutableArray<ModuleLanguageTranslationIndexAgent>> item1, ImmutableArray<ModuleLanguageKey> item2) =>
        new InitiateCreate(item1, item2);
    internal bool IsInitiateCreate => Tag == Tags.InitiateCreate;

    internal static WorkspaceLanguageTranslationIndexAgentMessage NewCreateAndReply(
        FSharpAsyncReplyChannel<ImmutableArray<ModuleLanguageTranslationIndexAgent>> item1, ImmutableArray<ModuleLanguageKey> item2) =>
        new CreateAndReply(item1, item2);
    internal bool IsCreateAndReply => Tag == Tags.CreateAndReply;

    internal static WorkspaceLanguageTranslationIndexAgentMessage NewDestroy(ImmutableArray<ModuleLanguageKey> item) => new Destroy(item);
    internal bool IsDestroy => Tag == Tags.Destroy;

    internal static WorkspaceLanguageTranslationIndexAgentMessage DestroyAll => _unique_DestroyAll;
    internal bool IsDestroyAll => Tag == Tags.DestroyAll;

    internal static WorkspaceLanguageTranslationIndexAgentMessage Dispose => _unique_Dispose;
    internal bool IsDispose => Tag == Tags.Dispose;

    /// <summary>
    /// Used for the cases that carry nothing but their tag.
    /// </summary>
    internal sealed class Simple : WorkspaceLanguageTranslationIndexAgentMessage
    {
        internal Simple(int tag) : base(tag) { }
    }

    internal sealed class FindModuleLanguageTranslationIndex : WorkspaceLanguageTranslationIndexAgentMessage
    {
        /// <summary>
        /// item1 is the channel the answer goes back through; item2 is the key the answer is for.
        /// </summary>
        internal readonly FSharpAsyncReplyChannel<FSharpOption<ModuleLanguageTranslationIndexAgent>> item1;
        internal readonly ModuleLanguageKey item2;
        internal FindModuleLanguageTranslationIndex(FSharpAsyncReplyChannel<FSharpOption<ModuleLanguageTranslationIndexAgent>> item1, ModuleLanguageKey item2)
            : base(Tags.FindModuleLanguageTranslationIndex)
        {
            this.item1 = item1;
            this.item2 = item2;
        }
    }

    internal sealed class InitiateCreate : WorkspaceLanguageTranslationIndexAgentMessage
    {
        internal readonly FSharpAsyncReplyChannel<ImmutableArray<ModuleLanguageTranslationIndexAgent>> item1;
        internal readonly ImmutableArray<ModuleLanguageKey> item2;
        internal InitiateCreate(FSharpAsyncReplyChannel<ImmutableArray<ModuleLanguageTranslationIndexAgent>> item1, ImmutableArray<ModuleLanguageKey> item2)
            : base(Tags.InitiateCreate)
        {
            this.item1 = item1;
            this.item2 = item2;
        }
    }

    internal sealed class CreateAndReply : WorkspaceLanguageTranslationIndexAgentMessage
    {
        internal readonly FSharpAsyncReplyChannel<ImmutableArray<ModuleLanguageTranslationIndexAgent>> item1;
        internal readonly ImmutableArray<ModuleLanguageKey> item2;
        internal CreateAndReply(FSharpAsyncReplyChannel<ImmutableArray<ModuleLanguageTranslationIndexAgent>> item1, ImmutableArray<ModuleLanguageKey> item2)
            : base(Tags.CreateAndReply)
        {
            this.item1 = item1;
            this.item2 = item2;
        }
    }

    internal sealed class Destroy : WorkspaceLanguageTranslationIndexAgentMessage
    {
        internal readonly ImmutableArray<ModuleLanguageKey> item;
        /// <summary>
        /// Carries only the keys; with no reply channel the sender gets no answer through this
        /// message.
        /// </summary>
        internal Destroy(ImmutableArray<ModuleLanguageKey> item) : base(Tags.Destroy) => this.item = item;
    }
}
