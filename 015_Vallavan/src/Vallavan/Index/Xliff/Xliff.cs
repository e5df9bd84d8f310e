/*
 * Defines two immutable F#-style record types for the XLIFF index. The first attaches file, path
 * and owning-module context to one XLIFF translation unit. The second describes which translation
 * files to select by module, accepted translation node ids, and target and source languages. Both
 * keep their values in readonly fields set once by the constructor and exposed through plain
 * getters. Equality and hashing are structural over every field: one pair of overloads routes the
 * fields through a supplied IEqualityComparer, the other uses default equality, and ToString
 * defers to F# %+A formatting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;
using Vallavan.Syntax.Xliff;
using static Microsoft.FSharp.Core.FSharpOption<bool>;

namespace Vallavan.Index.Xliff;

/// <summary>
/// One translation unit together with the XLIFF file it was read from, that file's path, and the
/// module that contains it; two instances are equal only when all six values match.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ContextualizedXliffTranslationUnit : IEquatable<ContextualizedXliffTranslationUnit>, IStructuralEquatable
{
    internal readonly XliffTranslationUnit translationUnit;

    internal readonly XliffFile xliffFile;

    internal readonly FilePath filePath;

    /// <summary>
    /// Identifier of the module the unit was found in; it takes part in equality and hashing like
    /// every other field.
    /// </summary>
    internal readonly Guid containerModuleId;

    /// <summary>
    /// May be null; equality uses string.Equals, so it is ordinal and case-sensitive, and two nulls
    /// match.
    /// </summary>
    internal readonly string? containerModuleName;

    /// <summary>
    /// Stored as given by the caller; nothing in this type derives or checks it against the module
    /// id or name.
    /// </summary>
    internal readonly bool isExclusiveToContainerModule;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public XliffTranslationUnit TranslationUnit
    {
        [DebuggerNonUserCode]
        get
        {
            return translationUnit;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public XliffFile File
    {
        [DebuggerNonUserCode]
        get
        {
            return xliffFile;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FilePath FilePath
    {
        [DebuggerNonUserCode]
        get
        {
            return filePath;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public Guid ContainerModuleId
    {
        [DebuggerNonUserCode]
        get
        {
            return containerModuleId;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public string? ContainerModuleName
    {
        [DebuggerNonUserCode]
        get
        {
            return containerModuleName;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public bool IsExclusiveToContainerModule
    {
        [DebuggerNonUserCode]
        get
        {
            return isExclusiveToContainerModule;
        }
    }

    /// <summary>
    /// DynamicDependency keeps the fields and properties of this type when the constructor survives
    /// trimming, which the reflection-based %+A printing in ToString relies on.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties, typeof(ContextualizedXliffTranslationUnit))]
    public ContextualizedXliffTranslationUnit(XliffTranslationUnit translationUnit, XliffFile file, FilePath filePath, Guid containerModuleId, string? containerModuleName, bool isExclusiveToContainerModule)
    {
        this.translationUnit = translationUnit;
        xliffFile = file;
        this.filePath = filePath;
        this.containerModuleId = containerModuleId;
        this.containerModuleName = containerModuleName;
        this.isExclusiveToContainerModule = isExclusiveToContainerModule;
    }

    /// <summary>
    /// Uses F# structured %+A formatting, which prints the record with its field names and nested
    /// values.
    /// </summary>
    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ContextualizedXliffTranslationUnit, string>, Unit, string, string, ContextualizedXliffTranslationUnit>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Folds the fields from last to first into one running value, each step adding a fixed
    /// constant, the field hash and shifted copies of the previous value. For example, with the
    /// flag true the first step gives -1640531527 + 1 = -1640531526, and that value is then mixed
    /// with the module name hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            int num = 0;
            num = -1640531527 + ((isExclusiveToContainerModule ? 1 : 0) + ((num << 6) + (num >> 2)));
            // The name is hashed with string.GetHashCode, not through comp, matching the ordinal
            // string.Equals in both Equals overloads; a null name contributes 0.
            num = -1640531527 + (((containerModuleName == null) ? 0 : containerModuleName.GetHashCode()) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, containerModuleId) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (filePath.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (xliffFile.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            // The translation unit is folded in last, so its hash has the least shifting applied
            // before the result is returned.
            return -1640531527 + (translationUnit.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        }
        return 0;
    }

    /// <summary>
    /// Uses F#'s generic equality comparer, so equal instances under Equals(object) give the same
    /// hash.
    /// </summary>
    public sealed override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Compares fields in declaration order and returns false at the first mismatch. Most fields go
    /// through comp, but the module name always uses ordinal string equality and the flag uses ==.
    /// </summary>
    public bool Equals(ContextualizedXliffTranslationUnit obj, IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (translationUnit.Equals((object?)obj.translationUnit, comp))
                {
                    if (xliffFile.Equals((object?)obj.xliffFile, comp))
                    {
                        if (filePath.Equals((object)obj.filePath, comp))
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, containerModuleId, obj.containerModuleId))
                            {
                                if (string.Equals(containerModuleName, obj.containerModuleName))
                                {
                                    return isExclusiveToContainerModule == obj.isExclusiveToContainerModule;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }
        return obj == null;
    }

    /// <summary>
    /// Any object that is not this record type, including null, is unequal without consulting comp.
    /// </summary>
    public bool Equals(object? obj, IEqualityComparer? comp)
    {
        if (!(obj is ContextualizedXliffTranslationUnit other))
        {
            return false;
        }
        return Equals(other, comp);
    }

    /// <summary>
    /// Checks only the unit's source text, ignoring file, path and module. It uses an
    /// invariant-culture comparison rather than an ordinal one, so canonically equivalent character
    /// sequences can compare equal. A null source text becomes an empty span and therefore matches
    /// empty input.
    /// </summary>
    public bool HasSource(ReadOnlySpan<char> text)
    {
        return translationUnit.Source.Text.AsSpan().Equals(text, StringComparison.InvariantCulture);
    }

    /// <summary>
    /// Same field order and short-circuiting as the comparer overload, but each field uses its own
    /// default Equals, and the Guid uses F# ER equality.
    /// </summary>
    public bool Equals(ContextualizedXliffTranslationUnit? obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (translationUnit.Equals(obj.translationUnit))
                {
                    if (xliffFile.Equals(obj.xliffFile))
                    {
                        if (filePath.Equals((FilePath)obj.filePath))
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(containerModuleId, obj.containerModuleId))
                            {
                                if (string.Equals(containerModuleName, obj.containerModuleName))
                                {
                                    return isExclusiveToContainerModule == obj.isExclusiveToContainerModule;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }
        return obj == null;
    }

    /// <summary>
    /// Lets hash-based collections and object.Equals callers get the structural comparison; a
    /// different type or null gives false.
    /// </summary>
    public sealed override bool Equals(object? obj)
    {
        if (!(obj is ContextualizedXliffTranslationUnit other))
        {
            return false;
        }
        return Equals(other);
    }
}

/// <summary>
/// Selection rule for translation files: a target module, which translation node ids are accepted,
/// and which target and source languages are accepted; equality is structural over all four.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class TranslationFileCriteria : IEquatable<TranslationFileCriteria>, IStructuralEquatable
{
    internal readonly Guid targetModuleId;

    /// <summary>
    /// Either every node id or only those of objects defined in a given module, as built by
    /// HasTargetModuleId.
    /// </summary>
    internal readonly AcceptedTranslationNodeIds targetNodeId;

    internal readonly AcceptedLanguages targetLanguage;

    internal readonly AcceptedLanguages sourceLanguage;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Guid TargetModuleId
    {
        [DebuggerNonUserCode]
        get
        {
            return targetModuleId;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public AcceptedTranslationNodeIds TargetNodeId
    {
        [DebuggerNonUserCode]
        get
        {
            return targetNodeId;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public AcceptedLanguages TargetLanguage
    {
        [DebuggerNonUserCode]
        get
        {
            return targetLanguage;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public AcceptedLanguages SourceLanguage
    {
        [DebuggerNonUserCode]
        get
        {
            return sourceLanguage;
        }
    }

    /// <summary>
    /// Preserves fields and properties under trimming so the %+A output in ToString can still read
    /// them.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties, typeof(TranslationFileCriteria))]
    public TranslationFileCriteria(Guid targetModuleId, AcceptedTranslationNodeIds targetNodeId, AcceptedLanguages targetLanguage, AcceptedLanguages sourceLanguage)
    {
        this.targetModuleId = targetModuleId;
        this.targetNodeId = targetNodeId;
        this.targetLanguage = targetLanguage;
        this.sourceLanguage = sourceLanguage;
    }

    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TranslationFileCriteria, string>, Unit, string, string, TranslationFileCriteria>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Same fold as the other record, applied from source language back to the module id, so the
    /// module id is mixed in last.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            int num = 0;
            num = -1640531527 + (sourceLanguage.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (targetLanguage.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (targetNodeId.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, targetModuleId) + ((num << 6) + (num >> 2)));
        }
        return 0;
    }

    public sealed override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Checks module id first, then node ids, target language and source language, each through
    /// comp, and stops at the first mismatch.
    /// </summary>
    public bool Equals(TranslationFileCriteria obj, IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, targetModuleId, obj.targetModuleId))
                {
                    if (targetNodeId.Equals((object)obj.targetNodeId, comp))
                    {
                        if (targetLanguage.Equals((object)obj.targetLanguage, comp))
                        {
                            return sourceLanguage.Equals((object)obj.sourceLanguage, comp);
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }
        return obj == null;
    }

    public bool Equals(object? obj, IEqualityComparer? comp)
    {
        if (!(obj is TranslationFileCriteria other))
        {
            return false;
        }
        return Equals(other, comp);
    }

    /// <summary>
    /// Factory that builds criteria for one module while accepting every target and source
    /// language.
    /// </summary>
    public static TranslationFileCriteria HasTargetModuleId(Guid moduleId, [OptionalArgument] FSharpOption<bool>? mentionsObjectsFromModule)
    {
        Guid item = moduleId;
        // Only Some(true) narrows node ids to objects defined in moduleId; a missing argument
        // (null), None or Some(false) all give AcceptedTranslationNodeIds.All.
        AcceptedTranslationNodeIds ateni = ((LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(mentionsObjectsFromModule, Some(value: true)) ? AcceptedTranslationNodeIds.NewObjectsDefinedInModule(moduleId) : AcceptedTranslationNodeIds.All));
        return new TranslationFileCriteria(item, ateni, AcceptedLanguages.All, AcceptedLanguages.All);
    }

    /// <summary>
    /// Default-equality counterpart of the comparer overload, with the same field order and early
    /// false returns.
    /// </summary>
    public bool Equals(TranslationFileCriteria? obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(targetModuleId, obj.targetModuleId))
                {
                    if (targetNodeId.Equals(obj.targetNodeId))
                    {
                        if (targetLanguage.Equals(obj.targetLanguage))
                        {
                            return sourceLanguage.Equals(obj.sourceLanguage);
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }
        return obj == null;
    }

    public sealed override bool Equals(object? obj)
    {
        if (!(obj is TranslationFileCriteria other))
        {
            return false;
        }
        return Equals(other);
    }
}
