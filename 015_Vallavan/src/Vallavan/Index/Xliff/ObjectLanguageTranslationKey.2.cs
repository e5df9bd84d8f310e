using System;

namespace Vallavan.Index.Xliff;

public sealed partial class ObjectLanguageTranslationKey
{
    /// <summary>Field by field, matching GetHashCode.</summary>
    public bool Equals(ObjectLanguageTranslationKey other) =>
        other is not null
        && string.Equals(targetObjectName, other.targetObjectName, StringComparison.Ordinal)
        && targetObjectType.Equals(other.targetObjectType)
        && targetModuleId == other.targetModuleId
        && Equals(targetLanguage, other.targetLanguage)
        && Equals(sourceLanguage, other.sourceLanguage);
}
