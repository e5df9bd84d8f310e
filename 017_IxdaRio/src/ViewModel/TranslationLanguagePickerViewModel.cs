/*
 * Picker view model with an open flag, plus a base class for the picker's selectable language
 * entries. Each query on the base class checks whether the instance is a
 * TranslationLanguageViewModel and reads that subclass's data. Any other subclass, such as the
 * blank choice, gets false, ValueNone or null. IsAvailableForTranslation gates CanTranslate, so
 * the cast there cannot fail.
 */
using Vallavan.Basis;
namespace IxdaRio.ViewModel
{
    using System;
    using Basis;
    using Microsoft.FSharp.Core;


    [Serializable]
    public sealed class TranslationLanguagePickerViewModel : ViewModel
    {
        internal bool isOpen;
        
        public bool IsOpen { set => Set(ref isOpen, value); }
    }

    [Serializable]
    public class SelectableTranslationLanguageViewModel : TranslationTreeNodeViewModel
    {
        internal bool isDefaultTranslationLanguage;

        internal TranslationLanguagePickerViewModel? picker;

        public TranslationLanguagePickerViewModel? Picker { set => Set(ref picker, value); }

        public bool IsDefaultTranslationLanguage { set => Set(ref isDefaultTranslationLanguage, value); }

        /// <summary>
        /// This is the static object.Equals, so tags compare through their own Equals rather than
        /// by reference alone. Non-language entries are false before any comparison.
        /// </summary>
        public bool IsLanguage(LanguageTag tag) =>
            this is TranslationLanguageViewModel t &&
                Equals(tag, t.LanguageTag);

        /// <summary>
        /// Returns ValueSome only for a TranslationLanguageViewModel; every other entry, the blank
        /// one included, gives ValueNone.
        /// </summary>
        public FSharpValueOption<LanguageTag> TryLanguageTag =>
            this is TranslationLanguageViewModel t
                ? FSharpValueOption<LanguageTag>.NewValueSome(t.LanguageTag)
                : FSharpValueOption<LanguageTag>.ValueNone;

        public string? EnglishName =>
            this is TranslationLanguageViewModel t ? t.EnglishName : null;

        public string? NativeName =>
            this is TranslationLanguageViewModel t ? t.NativeName : null;

        public string? TagName =>
            this is TranslationLanguageViewModel t ? t.LanguageTag.Name : null;

        public bool IsBlank => this is BlankTranslationLanguageViewModel;

        /// <summary>A target language that translation files of the workspace apply to.</summary>
        public bool IsAvailableForTranslation =>
            this is TranslationLanguageViewModel t && t.isApplicable && !t.isSource;

        /// <summary>The language a translation can go into from this node; null when none.</summary>
        public LanguageTag? CanTranslate =>
            IsAvailableForTranslation ? ((TranslationLanguageViewModel)this).LanguageTag : null;

    }

    /// <summary>
    /// The choice of no translation language: the object is shown untranslated.
    /// </summary>
    [Serializable]
    public sealed class BlankTranslationLanguageViewModel : SelectableTranslationLanguageViewModel
    {
    }
}
