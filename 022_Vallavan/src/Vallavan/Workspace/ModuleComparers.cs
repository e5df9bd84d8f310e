using System.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Workspace;

/// <summary>
/// Structural comparison, equality and hashing of module records, field by field in declaration order.
/// </summary>
internal static class ModuleComparers
{
    static int Mix(int hash, int value) => -1640531527 + (value + ((hash << 6) + (hash >> 2)));

    static int Hash<T>(IEqualityComparer comp, T value) => LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, value);

    static bool Eq<T>(IEqualityComparer comp, T a, T b) => LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, a, b);

    static bool Er<T>(T a, T b) => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(a, b);

    static int Cmp<T>(IComparer comp, T a, T b) => LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a, b);

    /// <summary>Orders dependencies with equal id and name by publisher, versions, compatibility key and magic.</summary>
    internal static int CompareDependencies(ModuleDependency a, ModuleDependency b, Unit _) =>
        CompareDependenciesWithComparer(LanguagePrimitives.GenericComparer, a, b, _);

    internal static int CompareDependenciesWithComparer(IComparer comp, ModuleDependency a, ModuleDependency b, Unit _)
    {
        int result = string.CompareOrdinal(a.publisherName, b.publisherName);
        if (result != 0) return result;
        result = string.CompareOrdinal(a.versionText, b.versionText);
        if (result != 0) return result;
        result = string.CompareOrdinal(a.minVersionText, b.minVersionText);
        if (result != 0) return result;
        result = string.CompareOrdinal(a.compatibilityKey, b.compatibilityKey);
        if (result != 0) return result;
        return Cmp(comp, a.magicOption, b.magicOption);
    }

    internal static int GetDependencyHashCode(IEqualityComparer comp, ModuleDependency d, Unit _)
    {
        int hash = 0;
        hash = Mix(hash, Hash(comp, d.magicOption));
        hash = Mix(hash, Hash(comp, d.compatibilityKey));
        hash = Mix(hash, Hash(comp, d.minVersionText));
        hash = Mix(hash, Hash(comp, d.versionText));
        hash = Mix(hash, Hash(comp, d.publisherName));
        hash = Mix(hash, Hash(comp, d.moduleName));
        hash = Mix(hash, Hash(comp, d.moduleId));
        return hash;
    }

    internal static int GetDefinitionHashCode(IEqualityComparer comp, ModuleDefinition m, Unit _)
    {
        int hash = 0;
        hash = Mix(hash, Hash(comp, m.moduleAlternateIds));
        hash = Mix(hash, Hash(comp, m.moduleBuild));
        hash = Mix(hash, Hash(comp, m.moduleSource));
        hash = Mix(hash, Hash(comp, m.moduleTest));
        hash = Mix(hash, Hash(comp, m.moduleSuppressWarnings));
        hash = Mix(hash, Hash(comp, m.moduleKeyVaultUrls));
        hash = Mix(hash, Hash(comp, m.moduleApplicationInsightsConnectionString));
        hash = Mix(hash, Hash(comp, m.moduleApplicationInsightsKey));
        hash = Mix(hash, Hash(comp, m.modulePreprocessorSymbols));
        hash = Mix(hash, Hash(comp, m.modulePropagateDependencies));
        hash = Mix(hash, Hash(comp, m.moduleApplication));
        hash = Mix(hash, Hash(comp, m.moduleCompatibilityId));
        hash = Mix(hash, Hash(comp, m.moduleInternalsVisibleTo));
        hash = Mix(hash, Hash(comp, m.moduleFeatures));
        hash = Mix(hash, Hash(comp, m.moduleRuntime));
        hash = Mix(hash, Hash(comp, m.moduleSupportedLocales));
        hash = Mix(hash, Hash(comp, m.moduleHelpBaseUrl));
        hash = Mix(hash, Hash(comp, m.moduleContextSensitiveHelpUrl));
        hash = Mix(hash, Hash(comp, m.moduleTarget));
        hash = Mix(hash, Hash(comp, m.moduleResourceExposurePolicy));
        hash = Mix(hash, Hash(comp, m.moduleShowMyCode));
        hash = Mix(hash, Hash(comp, m.moduleIdRanges));
        hash = Mix(hash, Hash(comp, m.modulePlatform));
        hash = Mix(hash, Hash(comp, m.moduleScreenshots));
        hash = Mix(hash, Hash(comp, m.moduleDependencies));
        hash = Mix(hash, Hash(comp, m.moduleLogo));
        hash = Mix(hash, Hash(comp, m.moduleUrl));
        hash = Mix(hash, Hash(comp, m.moduleHelp));
        hash = Mix(hash, Hash(comp, m.modulePrivacyStatement));
        hash = Mix(hash, Hash(comp, m.moduleEula));
        hash = Mix(hash, Hash(comp, m.moduleVersion));
        hash = Mix(hash, Hash(comp, m.moduleDescription));
        hash = Mix(hash, Hash(comp, m.moduleBrief));
        hash = Mix(hash, Hash(comp, m.modulePublisher));
        hash = Mix(hash, Hash(comp, m.moduleName));
        hash = Mix(hash, Hash(comp, m.moduleId));
        hash = Mix(hash, Hash(comp, m.moduleFileType));
        return hash;
    }

    /// <summary>The fields after the description, under the given comparer.</summary>
    internal static bool EqualsHeaderAndDependencies(ModuleDefinition a, ModuleDefinition b, IEqualityComparer comp, Unit _) =>
        Eq(comp, a.moduleVersion, b.moduleVersion)
        && Eq(comp, a.moduleEula, b.moduleEula)
        && Eq(comp, a.modulePrivacyStatement, b.modulePrivacyStatement)
        && Eq(comp, a.moduleHelp, b.moduleHelp)
        && Eq(comp, a.moduleUrl, b.moduleUrl)
        && Eq(comp, a.moduleLogo, b.moduleLogo)
        && Eq(comp, a.moduleDependencies, b.moduleDependencies)
        && Eq(comp, a.moduleScreenshots, b.moduleScreenshots)
        && Eq(comp, a.modulePlatform, b.modulePlatform)
        && Eq(comp, a.moduleIdRanges, b.moduleIdRanges)
        && Eq(comp, a.moduleShowMyCode, b.moduleShowMyCode)
        && Eq(comp, a.moduleResourceExposurePolicy, b.moduleResourceExposurePolicy)
        && Eq(comp, a.moduleTarget, b.moduleTarget)
        && Eq(comp, a.moduleContextSensitiveHelpUrl, b.moduleContextSensitiveHelpUrl)
        && Eq(comp, a.moduleHelpBaseUrl, b.moduleHelpBaseUrl)
        && Eq(comp, a.moduleSupportedLocales, b.moduleSupportedLocales)
        && Eq(comp, a.moduleRuntime, b.moduleRuntime)
        && Eq(comp, a.moduleFeatures, b.moduleFeatures)
        && Eq(comp, a.moduleInternalsVisibleTo, b.moduleInternalsVisibleTo)
        && Eq(comp, a.moduleCompatibilityId, b.moduleCompatibilityId)
        && Eq(comp, a.moduleApplication, b.moduleApplication)
        && Eq(comp, a.modulePropagateDependencies, b.modulePropagateDependencies)
        && Eq(comp, a.modulePreprocessorSymbols, b.modulePreprocessorSymbols)
        && Eq(comp, a.moduleApplicationInsightsKey, b.moduleApplicationInsightsKey)
        && Eq(comp, a.moduleApplicationInsightsConnectionString, b.moduleApplicationInsightsConnectionString)
        && Eq(comp, a.moduleKeyVaultUrls, b.moduleKeyVaultUrls)
        && Eq(comp, a.moduleSuppressWarnings, b.moduleSuppressWarnings)
        && Eq(comp, a.moduleTest, b.moduleTest)
        && Eq(comp, a.moduleSource, b.moduleSource)
        && Eq(comp, a.moduleBuild, b.moduleBuild)
        && Eq(comp, a.moduleAlternateIds, b.moduleAlternateIds);

    /// <summary>Every field after the file type, with default equality.</summary>
    internal static bool EqualsIdentityAndUris(ModuleDefinition a, ModuleDefinition b, Unit _) =>
        Er(a.moduleId, b.moduleId)
        && Er(a.moduleName, b.moduleName)
        && Er(a.modulePublisher, b.modulePublisher)
        && Er(a.moduleBrief, b.moduleBrief)
        && Er(a.moduleDescription, b.moduleDescription)
        && Er(a.moduleVersion, b.moduleVersion)
        && Er(a.moduleEula, b.moduleEula)
        && Er(a.modulePrivacyStatement, b.modulePrivacyStatement)
        && Er(a.moduleHelp, b.moduleHelp)
        && Er(a.moduleUrl, b.moduleUrl)
        && Er(a.moduleLogo, b.moduleLogo)
        && Er(a.moduleDependencies, b.moduleDependencies)
        && Er(a.moduleScreenshots, b.moduleScreenshots)
        && Er(a.modulePlatform, b.modulePlatform)
        && Er(a.moduleIdRanges, b.moduleIdRanges)
        && Er(a.moduleShowMyCode, b.moduleShowMyCode)
        && Er(a.moduleResourceExposurePolicy, b.moduleResourceExposurePolicy)
        && Er(a.moduleTarget, b.moduleTarget)
        && Er(a.moduleContextSensitiveHelpUrl, b.moduleContextSensitiveHelpUrl)
        && Er(a.moduleHelpBaseUrl, b.moduleHelpBaseUrl)
        && Er(a.moduleSupportedLocales, b.moduleSupportedLocales)
        && Er(a.moduleRuntime, b.moduleRuntime)
        && Er(a.moduleFeatures, b.moduleFeatures)
        && Er(a.moduleInternalsVisibleTo, b.moduleInternalsVisibleTo)
        && Er(a.moduleCompatibilityId, b.moduleCompatibilityId)
        && Er(a.moduleApplication, b.moduleApplication)
        && Er(a.modulePropagateDependencies, b.modulePropagateDependencies)
        && Er(a.modulePreprocessorSymbols, b.modulePreprocessorSymbols)
        && Er(a.moduleApplicationInsightsKey, b.moduleApplicationInsightsKey)
        && Er(a.moduleApplicationInsightsConnectionString, b.moduleApplicationInsightsConnectionString)
        && Er(a.moduleKeyVaultUrls, b.moduleKeyVaultUrls)
        && Er(a.moduleSuppressWarnings, b.moduleSuppressWarnings)
        && Er(a.moduleTest, b.moduleTest)
        && Er(a.moduleSource, b.moduleSource)
        && Er(a.moduleBuild, b.moduleBuild)
        && Er(a.moduleAlternateIds, b.moduleAlternateIds);
}
