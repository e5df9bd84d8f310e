using System;
using System.Linq;
using Vallavan.Index.Xliff;

namespace IxdaRio.ViewModel;

public abstract partial class ObjectElementViewModel
{
    /// <summary>
    /// True when the workspace translates into a target language and the translation index of the
    /// object this element is defined in is known.
    /// </summary>
    public bool IsTranslating =>
        this.context.fgd.TranslationTargetLanguage.IsSome && this.context.DefinitionObjectLanguageTranslationIndex != null;

    /// <summary>
    /// The translation units of this element's translation id in the object's translation index,
    /// each marked Match when its source text equals the given text, else SourceTextMismatch; empty
    /// while the index is missing or not ready.
    /// </summary>
    public ReadOnlyMemory<Tuple<TranslationUnitMatch, ContextualizedXliffTranslationUnit>> Translate(string sourceText)
    {
        var index = this.context.DefinitionObjectLanguageTranslationIndex;
        if (index == null || !index.Value.IsReady)
            return ReadOnlyMemory<Tuple<TranslationUnitMatch, ContextualizedXliffTranslationUnit>>.Empty;
        return index.Value.Translations.Get(this.TranslationId)
            .Select(unit => Tuple.Create(unit.HasSource(sourceText.AsSpan()) ? TranslationUnitMatch.Match : TranslationUnitMatch.SourceTextMismatch, unit))
            .ToArray();
    }
}
