/*
 * Reads optional workspace state and returns F# options, where null stands for None, so callers
 * can test for absence without exceptions.
 */
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Graph;

namespace IxdaRio {
    public static class IAppWorkspaceExtensions {
        /// <summary>
        /// None is returned both when no graph service is set and when the service set is not the
        /// specialized kind, so callers cannot tell these apart.
        /// </summary>
        public static FSharpOption<ISpecializedCodeGraphService> TryGetSpecializedGraphService(this IAppWorkspace workspace) {
            FSharpOption<ICodeGraphService> graphService = workspace.GraphService;
            if (graphService == null) {
                return null;
            }
            if (graphService.Value is ISpecializedCodeGraphService specialized) {
                return FSharpOption<ISpecializedCodeGraphService>.Some(specialized);
            }
            return null;
        }

        /// <summary>The translation pair the object views show; the name the projection code uses for <see cref="TryGetTranslationLanguages"/>.</summary>
        public static FSharpOption<LanguageToLanguage> ObjectLanguageTranslation(IAppWorkspace workspace) => TryGetTranslationLanguages(workspace);

        /// <summary>
        /// The pair exists only when a target language is set; the source language is used as is.
        /// </summary>
        public static FSharpOption<LanguageToLanguage> TryGetTranslationLanguages(this IAppWorkspace workspace) {
            FSharpValueOption<LanguageTag> target = workspace.TranslationTargetLanguage;
            if (!target.IsSome) {
                return null;
            }
            return FSharpOption<LanguageToLanguage>.Some(new LanguageToLanguage(workspace.TranslationSourceLanguage, target.Value));
        }
    }
}
