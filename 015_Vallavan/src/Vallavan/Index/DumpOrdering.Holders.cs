/*
 * Holds, in static readonly fields, the two function values that build translation-agent messages
 * from a reply channel. It also holds helpers that hash and compare index-building data over a
 * subset of its fields.
 */
using System.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Index;

namespace DumpOrdering
{
    /// <summary>Startup holders of the message builders the translation agent posts with.</summary>
    internal static class TranslationAgentMessageBuilders
    {
        internal static class Create
        {
            /// <summary>
            /// FromConverter wraps the union case constructor as an F# function from reply channel
            /// to message. That is the shape MailboxProcessor's PostAndReply calls take.
            /// </summary>
            internal static readonly FSharpFunc<FSharpAsyncReplyChannel<Unit>, ModuleLanguageTranslationIndexAgentMessage> Builder =
                FSharpFunc<FSharpAsyncReplyChannel<Unit>, ModuleLanguageTranslationIndexAgentMessage>.FromConverter(ModuleLanguageTranslationIndexAgentMessage.NewCreate);
        }

        internal static class Destroy
        {
            /// <summary>
            /// Same wrapping for the Destroy case, built once when the holder class initialises.
            /// </summary>
            internal static readonly FSharpFunc<FSharpAsyncReplyChannel<Unit>, ModuleLanguageTranslationIndexAgentMessage> Builder =
                FSharpFunc<FSharpAsyncReplyChannel<Unit>, ModuleLanguageTranslationIndexAgentMessage>.FromConverter(ModuleLanguageTranslationIndexAgentMessage.NewDestroy);
        }
    }

    /// <summary>Equality and hashing of the index-building data over the fields the inline checks leave.</summary>
    internal static class StructuralEqualityHelper
    {
        /// <summary>
        /// Only the three collection sizes feed the hash, and a null collection counts as zero.
        /// </summary>
        internal static int HashWithComparer<ctx>(IEqualityComparer comp, WorkspaceSymbolIndexData<ctx> d, Unit unitVar) =>
            System.HashCode.Combine(d.objectNodes?.Count ?? 0, d.modulesByGuid?.Count ?? 0, d.compilationUnitsByFilePath?.Count ?? 0);

        /// <summary>
        /// Module scopes, modules and both topology maps go through the comparer. The object graph
        /// must be the same instance.
        /// </summary>
        internal static bool EqualsRestWithComparer<ctx>(WorkspaceSymbolIndexData<ctx> a, WorkspaceSymbolIndexData<ctx> b, IEqualityComparer comp, Unit unitVar) =>
            comp.Equals(a.moduleScopes, b.moduleScopes) && comp.Equals(a.modulesByGuid, b.modulesByGuid)
            && comp.Equals(a.moduleTopologyMap, b.moduleTopologyMap) && comp.Equals(a.objectTopologyMap, b.objectTopologyMap)
            && ReferenceEquals(a.objectGraph, b.objectGraph);

        /// <summary>
        /// Uses the static object.Equals on each field, so two nulls match; otherwise each field's
        /// own Equals decides.
        /// </summary>
        internal static bool EqualsRest<ctx>(WorkspaceSymbolIndexData<ctx> a, WorkspaceSymbolIndexData<ctx> b, Unit unitVar) =>
            Equals(a.moduleScopes, b.moduleScopes) && Equals(a.modulesByGuid, b.modulesByGuid)
            && Equals(a.moduleTopologyMap, b.moduleTopologyMap) && Equals(a.objectTopologyMap, b.objectTopologyMap)
            && ReferenceEquals(a.objectGraph, b.objectGraph);
    }
}
