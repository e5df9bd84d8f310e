using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace IxdaRio.ViewModel
{
    internal static class AppWorkspaceTranslation
    {
        /// The workspace's source language to its chosen target language; None while no target is
        /// chosen.
        public static FSharpOption<LanguageToLanguage> TryTranslationLanguages(this IAppWorkspace workspace) =>
            workspace.TranslationTargetLanguage.IsSome
                ? FSharpOption<LanguageToLanguage>.Some(new LanguageToLanguage(workspace.TranslationSourceLanguage, workspace.TranslationTargetLanguage.Value))
                : null;
    }
}
