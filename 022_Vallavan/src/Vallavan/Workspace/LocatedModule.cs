/*
 * Defines two immutable record-style types with value semantics: LocatedModule pairs a
 * ModuleDefinition with a FilePath, and BasicModuleData holds an id, name, publisher and optional
 * dependency. Equality and hashing on both types cover every field, so instances built from equal
 * values act as the same dictionary key or set member. BasicModuleData also orders instances field
 * by field. Overloads that take an IEqualityComparer or IComparer pass it to the fields, while
 * parameterless GetHashCode and CompareTo fall back to the F# generic comparers.
 */
using Microsoft.FSharp.Core;

namespace Vallavan.Workspace;

using System;
using System.Collections;
using System.Diagnostics;

using Vallavan.FileSystem;

/// <summary>
/// Wraps a module with an absolute path
/// </summary>
[Serializable]
[DebuggerDisplay("{Location}")]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class LocatedModule(ModuleDefinition module, FilePath location) : IEquatable<LocatedModule>, IStructuralEquatable
{
    /// <summary>
    /// Backing fields are hidden from the debugger so only the Module and Location properties
    /// appear when inspecting an instance.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal ModuleDefinition moduleDefinition = module;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FilePath location = location;

    /// <summary>
    /// Module definition
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public ModuleDefinition Module => moduleDefinition;

    /// <summary>
    /// Full path to the file containing the module
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FilePath Location => location;

    /// <summary>
    /// Factory with the same effect as the constructor, usable where a static function is more
    /// convenient than new.
    /// </summary>
    public static LocatedModule At(ModuleDefinition moduleDefinition, FilePath location) =>
        new LocatedModule(moduleDefinition, location);

    /// <summary>
    /// Uses F# "%+A" structured formatting, so the text lists both record fields rather than the
    /// type name.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LocatedModule, string>>(
            new PrintfFormat<FSharpFunc<LocatedModule, string>, Unit, string, string, LocatedModule>("%+A")).Invoke(this);

    /// <summary>
    /// Folds location first, then the module, into one hash; Equals compares the same two fields,
    /// so equal instances always hash alike.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Each step computes a fixed constant plus the field hash plus shifted copies of the
        // running hash. With hash 0 and a field hash of 5, this step yields -1640531527 + 5 =
        // -1640531522.
        hash = -1640531527 + (location.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (moduleDefinition.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    /// <summary>
    /// Hashes with the F# generic equality comparer so the result matches the comparer-based
    /// Equals.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// A null argument is never equal. Otherwise both fields must match under the supplied
    /// comparer.
    /// </summary>
    public bool Equals(LocatedModule? other, IEqualityComparer comp)
    {
        if (other is null)
        {
            return false;
        }

        return moduleDefinition.Equals(other.moduleDefinition, comp)
            && location.Equals((object)other.location, comp);
    }

    /// <summary>
    /// Any object that is not a LocatedModule, including null, compares unequal.
    /// </summary>
    public bool Equals(object? obj, IEqualityComparer comp) =>
        obj is LocatedModule other && Equals(other, comp);

    /// <summary>
    /// Uses the fields' own Equals instead of a supplied comparer.
    /// </summary>
    public bool Equals(LocatedModule? other)
    {
        if (other is null)
        {
            return false;
        }

        return moduleDefinition.Equals(other.moduleDefinition)
            && location.Equals(other.location);
    }

    public override bool Equals(object? obj) => obj is LocatedModule other && Equals(other);
}


/// <summary>
/// Basic data of a module
/// </summary>
[Serializable]
[DebuggerDisplay("{Publisher} › {Name}")]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class BasicModuleData(Guid id, string name, string publisher, FSharpOption<ModuleDependency> dependency)
    : IEquatable<BasicModuleData>, IStructuralEquatable, IComparable<BasicModuleData>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Guid moduleId = id;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string moduleName = name;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string publisher = publisher;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<ModuleDependency> dependency = dependency;

    /// <summary>
    /// Locally unique id of a module
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Guid Id => moduleId;
    
    /// <summary>
    /// Module name
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string Name => moduleName;
    
    /// <summary>
    /// Module publisher
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string Publisher => publisher;
    
    /// <summary>
    /// Module dependencies
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpOption<ModuleDependency> Dependency => dependency;
    
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<BasicModuleData, string>>(
            new PrintfFormat<FSharpFunc<BasicModuleData, string>, Unit, string, string, BasicModuleData>("%+A")).Invoke(this);

    /// <summary>
    /// Orders with the F# generic comparer, the same one the structural comparison path falls back
    /// to.
    /// </summary>
    public int CompareTo(BasicModuleData? other) => CompareTo(other, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Casting a non-null object of another type throws InvalidCastException rather than returning
    /// a result.
    /// </summary>
    public int CompareTo(object? obj) => CompareTo((BasicModuleData?)obj);

    public int CompareTo(object? obj, IComparer comp) => CompareTo((BasicModuleData?)obj, comp);

    /// <summary>
    /// Compares fields in a fixed priority order (id, name, publisher, dependency) and returns the
    /// first non-zero result, so later fields only break ties.
    /// </summary>
    private int CompareTo(BasicModuleData? other, IComparer comp)
    {
        if (other is null)
        {
            // Any instance sorts after null.
            return 1;
        }

        int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, moduleId, other.moduleId);
        if (result != 0)
        {
            return result;
        }

        // Names and publishers compare by ordinal character codes, not by culture, so "Z" sorts
        // before "a".
        result = string.CompareOrdinal(moduleName, other.moduleName);
        if (result != 0)
        {
            return result;
        }

        result = string.CompareOrdinal(publisher, other.publisher);
        if (result != 0)
        {
            return result;
        }

        // Compares the optional dependencies through the supplied comparer as the final
        // tie-breaker.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, dependency, other.dependency);
    }

    /// <summary>
    /// Mixes fields in the reverse of comparison order, dependency first and id last. The mixing
    /// step is the same one LocatedModule uses.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, dependency) + ((hash << 6) + (hash >> 2)));
        // A null publisher or name contributes 0. String hashes ignore the comparer, which matches
        // the plain string.Equals used for these fields.
        hash = -1640531527 + ((publisher?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((moduleName?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, moduleId) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(BasicModuleData? other, IEqualityComparer comp)
    {
        if (other is null)
        {
            return false;
        }

        // The id and dependency go through the supplied comparer. Name and publisher use ordinal
        // string equality.
        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, moduleId, other.moduleId)
            && string.Equals(moduleName, other.moduleName)
            && string.Equals(publisher, other.publisher)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, dependency, other.dependency);
    }

    public bool Equals(object? obj, IEqualityComparer comp) =>
        obj is BasicModuleData other && Equals(other, comp);

    public bool Equals(BasicModuleData? other)
    {
        if (other is null)
        {
            return false;
        }

        // Compares the id and dependency with F# equality directly, without an external comparer.
        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(moduleId, other.moduleId)
            && string.Equals(moduleName, other.moduleName)
            && string.Equals(publisher, other.publisher)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(dependency, other.dependency);
    }

    /// <summary>
    /// Returns false for null or for any other type before delegating to the typed Equals.
    /// </summary>
    public override bool Equals(object? obj) => obj is BasicModuleData other && Equals(other);
}
