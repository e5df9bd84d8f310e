/*
 * Defines two small value types used as index metadata. DependsOn carries no data: every instance
 * equals every other, compares as 0 and hashes to 0, so it acts as a single value wherever it is
 * stored or sorted. FieldDependency pairs an ObjectDependencyType with a field name. It matches
 * names case-insensitively in equality, hashing and HasField, so it can key sets and dictionaries
 * where field casing varies.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace Vallavan.Index;


/// <summary>
/// Placeholder for composable extension dependency declarations.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
public struct DependsOn :
    IEquatable<DependsOn>,
    IStructuralEquatable,
    IComparable<DependsOn>,
    IComparable,
    IStructuralComparable
{
    /// <summary>
    /// Returns a fresh default value; since all instances are equal, it can be used in place of any
    /// other DependsOn.
    /// </summary>
    public static DependsOn Empty { [DebuggerNonUserCode] get => new DependsOn(); }

    [DebuggerNonUserCode]
    public DependsOn() { }

    /// <summary>
    /// Always 0, as the type has only this one case.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag => 0;
    
    [SpecialName, DebuggerNonUserCode]
    internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DependsOn, string>>(new PrintfFormat<FSharpFunc<DependsOn, string>, Unit, string, string, string>("%+0.8A")).Invoke(
        this);

    public override string ToString() => "Empty";

    public int CompareTo(DependsOn obj) => (0);

    /// <summary>
    /// The cast makes an argument that is not a DependsOn throw instead of returning 0; any
    /// DependsOn compares equal.
    /// </summary>
    int IComparable.CompareTo(
        object obj)
    {
        _ = (DependsOn)obj;
        return 0;
    }

    int IStructuralComparable.CompareTo(
        object obj,
        IComparer comp)
    {
        _ = (DependsOn)obj;
        return 0;
    }

    int IStructuralEquatable.GetHashCode(IEqualityComparer comp) => 0;
    
    public override int GetHashCode() => 0;

    public bool Equals(DependsOn obj, IEqualityComparer comp) => true;
            
    bool IStructuralEquatable.Equals(object obj,
        IEqualityComparer comp) => obj is DependsOn;

    /// <summary>
    /// Unlike the typed Equals, this checks the runtime type, so a boxed value of any other type is
    /// unequal.
    /// </summary>
    public override bool Equals(object obj) => obj is DependsOn;

    public bool Equals(DependsOn obj) => true;
}


/// <summary>
/// Extensible metadata for a Field declaration.
/// </summary>
[Serializable]
[DebuggerDisplay("{DependencyType} @ {Field}")]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct FieldDependency :
    IEquatable<FieldDependency>
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ObjectDependencyType dependencyType;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string fieldName;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public ObjectDependencyType DependencyType { [DebuggerNonUserCode] get => dependencyType; }
    
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string Field { [DebuggerNonUserCode] get => fieldName; }

    public FieldDependency(
        ObjectDependencyType dependencyType,
        string field)
    {
        this.dependencyType = dependencyType;
        this.fieldName = field;
    }

    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FieldDependency, string>>(new PrintfFormat<FSharpFunc<FieldDependency, string>, Unit, string, string, FieldDependency>("%+A")).Invoke(
        this);

    /// <summary>
    /// Uses an ordinal, case-insensitive match: a dependency on "Name" answers true for "NAME" or
    /// "name".
    /// </summary>
    public bool HasField(string field) => String.Equals(this.fieldName, field, StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// Hashes the name with the same case-insensitive comparer that Equals uses. So "Name" and
    /// "NAME" with the same dependency type get equal hashes, as equal values must.
    /// </summary>
    public override int GetHashCode() => HashCode.Combine(this.dependencyType, StringComparer.OrdinalIgnoreCase.GetHashCode(this.fieldName));

    public override bool Equals(object y) => y is FieldDependency that && ((IEquatable<FieldDependency>)this).Equals(that);

    bool IEquatable<FieldDependency>.Equals(FieldDependency y) => (this.dependencyType == y.dependencyType) && (string.Equals(this.fieldName, y.fieldName, StringComparison.OrdinalIgnoreCase));
}
