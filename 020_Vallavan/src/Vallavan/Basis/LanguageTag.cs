using System;
using Helpers;

namespace Vallavan.Basis
{
    public static class LanguageTagModule
    {
        /// <summary>
        /// The default source language for XLIFF is "en-US".
        /// </summary>
        public static LanguageTag DefaultXliffSourceLanguage => LanguageDefaults.DefaultLanguage;

        public static LanguageTag WithDefault(LanguageTag defaultLanguageTag, LanguageTag languageTag)
        {
            // A tag whose name is null, empty or only whitespace counts as missing and is replaced
            // by the default.
            if (String.IsNullOrWhiteSpace(languageTag.tagName))
            {
                return defaultLanguageTag;
            }
            return languageTag;
        }
    }
}

namespace Helpers
{
    internal static class LanguageDefaults
    {
        internal static readonly Vallavan.Basis.LanguageTag DefaultLanguage;

        static LanguageDefaults()
        {
            DefaultLanguage = new Vallavan.Basis.LanguageTag("en-US");
        }
    }
}
