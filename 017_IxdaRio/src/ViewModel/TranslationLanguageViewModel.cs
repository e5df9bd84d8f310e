/*
 * Describes one translation language in either the source role or the target role and derives
 * display data from its culture. Every accessor fails through IntrinsicFunctions.FailInit while
 * init is below 1. The CultureInfo sits behind a Lazy: it is built on the first read of
 * EnglishName, NativeName, Culture or Flag and reused after that. IsApplicable is the only
 * property with a setter, and it stores through the inherited Set helper.
 */
using System;
using System.Globalization;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using static Microsoft.FSharp.Core.LanguagePrimitives;

namespace IxdaRio.ViewModel;

[Serializable]
[Sealed]
[AllowNullLiteral]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed class TranslationLanguageViewModel : SelectableTranslationLanguageViewModel
{
    internal LanguageTag language;
    /// <summary>
    /// This single flag decides both Role and IsTarget: true gives "Source", false gives "Target",
    /// and there is no third role.
    /// </summary>
    internal bool isSource;
    internal bool isApplicable;
    internal Lazy<CultureInfo> culture;
    internal int init;

    public string Role
    {
        get
        {
            if (init < 1)
                IntrinsicFunctions.FailInit();
            return isSource ? "Source" : "Target";
        }
    }

    public bool IsSource
    {
        get
        {
            if (init < 1)
                IntrinsicFunctions.FailInit();
            return isSource;
        }
    }

    public bool IsTarget
    {
        get
        {
            if (init < 1)
                IntrinsicFunctions.FailInit();
            return !isSource;
        }
    }

    public LanguageTag LanguageTag
    {
        get
        {
            if (init < 1)
                IntrinsicFunctions.FailInit();
            return language;
        }
    }

    public string EnglishName
    {
        get
        {
            if (init < 1)
                IntrinsicFunctions.FailInit();
            return culture.Value.EnglishName;
        }
    }

    public string NativeName
    {
        get
        {
            if (init < 1)
                IntrinsicFunctions.FailInit();
            return culture.Value.NativeName;
        }
    }

    public string Language
    {
        get
        {
            if (init < 1)
                IntrinsicFunctions.FailInit();
            return language.Name;
        }
    }

    public CultureInfo Culture
    {
        get
        {
            if (init < 1)
                IntrinsicFunctions.FailInit();
            return culture.Value;
        }
    }

    public bool IsApplicable
    {
        get
        {
            if (init < 1)
                IntrinsicFunctions.FailInit();
            return isApplicable;
        }
        set
        {
            var objectValue = this;
            if (init < 1)
                IntrinsicFunctions.FailInit();
            objectValue.Set<bool>(ref isApplicable, value, "IsApplicable");
        }
    }

    public string Flag
    {
        get
        {
            if (init < 1)
                IntrinsicFunctions.FailInit();
            // A neutral culture, such as a bare language with no region, has no region to read, so
            // it gets no flag.
            if (culture.Value.IsNeutralCulture)
                return null;
            // RegionInfo is built from the culture's LCID rather than its name; a blank two-letter
            // region name from it also yields null.
            var regionInfo = new RegionInfo(culture.Value.LCID);
            if (string.IsNullOrWhiteSpace(regionInfo.TwoLetterISORegionName))
                return null;
            var twoLetterISORegionName = regionInfo.TwoLetterISORegionName.ToUpper();
            // Upper-cases the region code, maps each char through RegionalIndicatorSymbol.Instance
            // and joins the results. For fr-FR, region "FR" gives 'F' and 'R', each mapped and
            // then concatenated.
            return string.Concat(SeqModule.Map<char, string>(IxdaRio.ViewModel.Internal.Container.RegionalIndicatorSymbol.Instance, twoLetterISORegionName));
        }
    }
}
