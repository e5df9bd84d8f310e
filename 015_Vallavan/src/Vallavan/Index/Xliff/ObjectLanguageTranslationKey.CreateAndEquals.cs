using System;

namespace Vallavan.Index.Xliff;

public sealed partial class ObjectLanguageTranslationKey
{
    /// <summary>The key of an indexed object under a language mapping.</summary>
    public static ObjectLanguageTranslationKey Create(int @object, Vallavan.Basis.LanguageToLanguage languageMapping, WorkspaceSymbolIndex symbols) =>
        new ObjectLanguageTranslationKey(languageMapping.Source, languageMapping.Target, symbols.ModuleId(@object),
            symbols.ObjectReference(@object).Type, symbols.Name(@object));

    /// <summary>Field by field, matching GetHashCode.</summary>
    public bool Equals(ObjectLanguageTranslationKey other) =>
        other is not null
        && string.Equals(targetObjectName, other.targetObjectName, StringComparison.Ordinal)
        && targetObjectType.Equals(other.targetObjectType)
        && targetModuleId == other.targetModuleId
        && Equals(targetLanguage, other.targetLanguage)
        && Equals(sourceLanguage, other.sourceLanguage);
}
