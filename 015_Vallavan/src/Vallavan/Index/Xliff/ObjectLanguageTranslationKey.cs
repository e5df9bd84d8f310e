/*
 * Identifies one translation target: a named object of a given type in a module, translated from
 * one language tag to another. The constructor sets five values once, and the read-only properties
 * expose them unchanged. TargetObject and LanguageMapping build fresh values from those fields on
 * each read instead of storing them. The two ToString overloads print the same sentence: one shows
 * the raw module Guid, and the other shows a descriptor looked up in a WorkspaceSymbolIndex.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace Vallavan.Index.Xliff;

[Serializable]
[CustomEquality]
[NoComparison]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed partial class ObjectLanguageTranslationKey : IEquatable<ObjectLanguageTranslationKey>
{
    /// <summary>
    /// Backing fields for the five parts of the key; in the shown code only the constructor writes
    /// them.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal LanguageTag sourceLanguage;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal LanguageTag targetLanguage;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Guid targetModuleId;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal ObjectType targetObjectType;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string targetObjectName;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    [DebuggerNonUserCode]
    public LanguageTag SourceLanguage => sourceLanguage;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    [DebuggerNonUserCode]
    public LanguageTag TargetLanguage => targetLanguage;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    [DebuggerNonUserCode]
    public Guid TargetModuleId => targetModuleId;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    [DebuggerNonUserCode]
    public ObjectType TargetObjectType => targetObjectType;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    [DebuggerNonUserCode]
    public string TargetObjectName => targetObjectName;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectLanguageTranslationKey))]
    public ObjectLanguageTranslationKey(LanguageTag sourceLanguage, LanguageTag targetLanguage, Guid targetModuleId, ObjectType targetObjectType, string targetObjectName)
    {
        // No argument is checked, so a null name is stored as given and fails only later, where it
        // is used, such as in TargetObject.
        this.sourceLanguage = sourceLanguage;
        this.targetLanguage = targetLanguage;
        this.targetModuleId = targetModuleId;
        this.targetObjectType = targetObjectType;
        this.targetObjectName = targetObjectName;
    }

    public Workspace.QualifiedObjectReference TargetObject
    {
        get
        {
            var moduleId = targetModuleId;
            var objType = targetObjectType;
            var name = targetObjectName;
            // Trim removes every leading and trailing double quote, so a stored name written as
            // "Customer Card" with its quotes becomes Customer Card. The identifier gets an
            // all-zero Position rather than a location from source text. A null name throws here.
            var identifier = new Identifier(name.Trim('"'), new Position(0, 0, 0, 0));
            var reference = Reference.NewNameReference(new QualifiedName(ImmutableArray.Create<Identifier>(identifier)));

            // The object type decides which kind of object reference the one-part name becomes,
            // and the result is paired with the module id.
            return new QualifiedObjectReference(moduleId, Vallavan.Syntax.ObjectReferenceExtensions.ToObjectReference(objType, reference));
        }
    }

    /// <summary>
    /// A new LanguageToLanguage pairing the source and target tags is built on every read.
    /// </summary>
    public LanguageToLanguage LanguageMapping => new(sourceLanguage, targetLanguage);

    /// <summary>
    /// All five parts feed the hash, so two keys that differ only in, say, the target language will
    /// usually hash differently.
    /// </summary>
    public override int GetHashCode() => HashCode.Combine(targetObjectName, targetObjectType, targetModuleId, targetLanguage, sourceLanguage);

    /// <summary>
    /// Null or any other type gives false; a key is passed on to the typed IEquatable Equals.
    /// </summary>
    public override bool Equals(object? other) => other is ObjectLanguageTranslationKey key && ((IEquatable<ObjectLanguageTranslationKey>)this).Equals(key);

    public string ToString(WorkspaceSymbolIndex symbols)
    {
        // The module is shown through the index's descriptor for its Guid instead of the Guid
        // itself. The placeholders are filled in order: source, target, object type, quoted name,
        // module.
        string guidStr = symbols.ModuleDescriptor(targetModuleId);
        return PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<LanguageTag, LanguageTag, ObjectType, string, string>>
          ("Translation key from %P() to %P() for %P() %P() in %P()", new object[] { (object)sourceLanguage, (object)targetLanguage, (object)targetObjectType, StringTypeExtensions.Quoted(targetObjectName, Quoting.DoubleQuoted, null), (object)guidStr }, null));
    }
    public override string ToString()
    {
        // Prints the same sentence as the overload above but with the raw module Guid, so it needs
        // no symbol index.
        return
            PrintfModule.PrintFormatToStringThen<string>
            (new PrintfFormat<string, Unit, string, string, Tuple<LanguageTag, LanguageTag, ObjectType, string, Guid>>("Translation key from %P() to %P() for %P() %P() in %P()", new object[] { (object) sourceLanguage, (object) targetLanguage, (object) targetObjectType, StringTypeExtensions.Quoted(targetObjectName, Quoting.DoubleQuoted, null), (object) targetModuleId }, null));
    }
}
