/*
 * An immutable record that describes one indexed object by a symbol number, the Guid of its
 * module, its object kind, and an optional name and optional numeric id. Equality and hashing
 * cover all five fields. Ordering checks the symbol number first and hands the rest to
 * GraphTraversal.DescriptorComparer. The descriptor can be turned into syntax references:
 * Reference prefers the name over the id, IdReference builds an id-based object reference, and
 * NameReference builds a name-based one that QualifiedObjectReference and Format both build on.
 * Every field is set once by the constructor, so instances share no mutable state.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;

namespace Vallavan.Index;

/// <summary>
/// Marked serializable so instances can go through runtime serialization; every field is a plain
/// value, a Guid, an enum or a value option.
/// </summary>
[Serializable]
[DebuggerDisplay("[{Symbol}] => {Type} '{Name}'")]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ObjectDescriptor : IEquatable<ObjectDescriptor>, IStructuralEquatable, IComparable<ObjectDescriptor>, IComparable, IStructuralComparable
{
  /// <summary>
  /// Each backing field is hidden from the debugger, so only the public properties appear when an
  /// instance is inspected.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly int SymbolNumber;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly System.Guid ModuleGuid;
  /// <summary>
  /// This kind selects the branch in IdReference and NameReference, and it also becomes the kind of
  /// the reference they return.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly Vallavan.Syntax.ObjectType ObjectKind;
  /// <summary>
  /// When present, this wins over IdValue in Reference and is required by NameReference,
  /// QualifiedObjectReference and Format.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly FSharpValueOption<string> NameValue;
  /// <summary>
  /// This is read only by Reference, when no name is present, and by IdReference, which requires
  /// it.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly FSharpValueOption<int> IdValue;

  /// <summary>
  /// The CompilationMapping indexes 0 to 4 tell FSharp.Core reflection that these properties are
  /// record fields and give their order.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Field, 0)]
  public int Symbol { [DebuggerNonUserCode] get { return this.SymbolNumber; } }

  [CompilationMapping(SourceConstructFlags.Field, 1)]
  public System.Guid ModuleId { [DebuggerNonUserCode] get { return this.ModuleGuid; } }

  [CompilationMapping(SourceConstructFlags.Field, 2)]
  public Vallavan.Syntax.ObjectType Type { [DebuggerNonUserCode] get { return this.ObjectKind; } }

  [CompilationMapping(SourceConstructFlags.Field, 3)]
  public FSharpValueOption<string> Name { [DebuggerNonUserCode] get { return this.NameValue; } }

  [CompilationMapping(SourceConstructFlags.Field, 4)]
  public FSharpValueOption<int> Id { [DebuggerNonUserCode] get { return this.IdValue; } }

  /// <summary>
  /// DynamicDependency keeps all fields and properties of this type when the assembly is trimmed,
  /// so reflection-based printing and serialization still find them.
  /// </summary>
  [DynamicDependency(
      DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
      typeof(ObjectDescriptor))]
  public ObjectDescriptor(int symbol, System.Guid moduleId, Vallavan.Syntax.ObjectType type, FSharpValueOption<string> name, FSharpValueOption<int> id)
  {
    // Nothing is validated here: a descriptor with neither name nor id can be built, and it fails
    // only later when a reference is requested.
    this.SymbolNumber = symbol;
    this.ModuleGuid = moduleId;
    this.ObjectKind = type;
    this.NameValue = name;
    this.IdValue = id;
  }

/// <summary>
/// Uses F# structured "%+A" formatting from FSharp.Core, which prints the record with its field
/// names; Format gives the shorter reference-style text.
/// </summary>
public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ObjectDescriptor, string>, Unit, string, string, ObjectDescriptor>("%+A")).Invoke(this);

/// <summary>
/// The symbol number is compared first. A negative result is returned at once, and otherwise the
/// comparison goes on in GraphTraversal.DescriptorComparer.
/// </summary>
public int CompareTo(ObjectDescriptor obj)
{
    // A null argument sorts before this instance, so any descriptor compares as greater than null.
    if (obj == null)
    {
        return 1;
    }
    // This computes the sign of the symbol difference without subtracting, so it cannot overflow.
    // With Symbol 3 against 5 the result is 0 - 1 = -1, with 5 against 3 it is 1 - 0 = 1, and
    // equal symbols give 0.
    int a = (this.SymbolNumber > obj.SymbolNumber ? 1 : 0) - (this.SymbolNumber < obj.SymbolNumber ? 1 : 0);
    // Only the "less than" case ends here. For 0 or 1 the helper receives that value along with
    // both descriptors and decides the final result.
    if (a < 0)
    {
        return a;
    }
    // The helper is given the partial result a and a null final argument. What it returns past
    // this point is defined by that helper, not here.
    return GraphTraversal.DescriptorComparer.CompareDescriptors(this, obj, a, null);
}

/// <summary>
/// The cast throws InvalidCastException for any non-descriptor argument. A null argument casts to
/// null and so yields 1 through the typed overload.
/// </summary>
public int CompareTo(object obj) => CompareTo((ObjectDescriptor)obj);

/// <summary>
/// This is the IStructuralComparable form. It follows the same steps as CompareTo(ObjectDescriptor)
/// but passes the caller's comparer on to the helper.
/// </summary>
public int CompareTo(object obj, IComparer comp)
{
    // Same cast rules as the non-generic CompareTo: null becomes null and gives 1, and any other
    // type throws.
    var obj1 = (ObjectDescriptor)obj;
    if (obj1 == null)
    {
        return 1;
    }
    int a = (this.SymbolNumber > obj1.SymbolNumber ? 1 : 0) - (this.SymbolNumber < obj1.SymbolNumber ? 1 : 0);
    if (a < 0)
    {
        return a;
    }
    // The comparer comp goes on to the helper so that nested comparisons can use it.
    return GraphTraversal.DescriptorComparer.CompareDescriptorsWithComparer(comp, this, obj1, a, null);
}

/// <summary>
/// The hash folds the five fields in reverse declaration order: Id, Name, Kind, Module, then
/// Symbol. Each step adds the field's hash to the running value shifted left by 6 and right by 2,
/// plus a fixed constant. It covers exactly the fields Equals compares, so equal descriptors hash
/// alike.
/// </summary>
public int GetHashCode(IEqualityComparer comp)
{
    // The fold starts at 0, so the first step reduces to the constant plus the Id's hash, because
    // (0 << 6) + (0 >> 2) is 0.
    int a = 0;
    a = -1640531527 + (this.IdValue.GetHashCode(comp) + ((a << 6) + (a >> 2)));
    a = -1640531527 + (this.NameValue.GetHashCode(comp) + ((a << 6) + (a >> 2)));
    // The enum is added as its underlying int value, so two kinds with the same number would hash
    // alike.
    a = -1640531527 + ((int)this.ObjectKind + ((a << 6) + (a >> 2)));
    // The Guid is hashed through FSharp.Core with the supplied comparer, so structural hashing
    // stays consistent with the comparer-based Equals.
    a = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Guid>(comp, this.ModuleGuid) + ((a << 6) + (a >> 2)));
    a = -1640531527 + (this.SymbolNumber + ((a << 6) + (a >> 2)));
    return a;
}

/// <summary>
/// The parameterless hash uses FSharp.Core's generic equality comparer, which pairs it with the
/// parameterless Equals below for use in dictionaries and sets.
/// </summary>
public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

/// <summary>
/// Two descriptors are equal only when all five fields match. Value options match when both are
/// none, or both are some with equal contents under comp.
/// </summary>
public bool Equals(ObjectDescriptor obj, IEqualityComparer comp)
{
    bool res;
    if (this == null)
    {
        res = obj == null;
    }
    else
    {
        // The fields are checked with short-circuit && in the order Symbol, Module, Kind, Name,
        // Id, so the cheap int check is done first. A null argument is never equal.
        res = obj != null && (this.SymbolNumber == obj.SymbolNumber && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.Guid>(comp, this.ModuleGuid, obj.ModuleGuid) && (this.ObjectKind == obj.ObjectKind) && this.NameValue.Equals((object)obj.NameValue, comp) && this.IdValue.Equals((object)obj.IdValue, comp));
    }
    return res;
}

/// <summary>
/// The type pattern fails for null and for other types, so both give false without an exception.
/// </summary>
public bool Equals(object obj, IEqualityComparer comp) => (obj is ObjectDescriptor other) && Equals(other, comp);

/// <summary>
/// Builds an untyped reference from whichever identifier is available. A name produces a name
/// reference and takes priority, an id is used only when there is no name, and neither throws.
/// </summary>
public Vallavan.Syntax.Reference Reference
{
  get
  {
        // The name is checked before the id, so a descriptor that has both always gives a name
        // reference here.
        var matchValue = this.NameValue;
        if (matchValue.IsSome)
        {
            var name = matchValue.Value;
            // Trim removes every leading and trailing double quote, not just one pair. For example
            // "\"\"Sales Header\"" becomes Sales Header, while inner quotes and spaces stay. The
            // position (0,0,0,0) is used because the identifier does not come from source text.
            var id = new Vallavan.Syntax.Identifier(name.Trim(new char[] { '"' }), new Vallavan.Syntax.Position(0, 0, 0, 0));
            // The qualified name holds exactly one identifier. The name is not split on dots or
            // any other separator.
            var qualName = new Vallavan.Syntax.QualifiedName(System.Collections.Immutable.ImmutableArray.Create<Vallavan.Syntax.Identifier>(id));
            return Vallavan.Syntax.Reference.NewNameReference(qualName);
        }
        else
        {
            var matchValue_1 = this.IdValue;
            if (matchValue_1.IsSome)
            {
                var id_1 = matchValue_1.Value;
                return Vallavan.Syntax.Reference.NewIdReference(id_1);
            }
            else
            {
                // This is reached only when both Name and Id are none, which the constructor
                // allows.
                throw new Exception("Expected id or name");
            }
        }
    }
}

/// <summary>
/// Builds an object reference by numeric id and keeps the descriptor's kind. It requires Id to be
/// present, and every kind not listed in the switch throws.
/// </summary>
public Vallavan.Syntax.ObjectReference IdReference
{
  get
  {
        // The id check comes before the kind check, so a missing id throws "Expected Some id" even
        // when the kind is unsupported.
        var matchValue = this.IdValue;
        if (matchValue.IsSome)
        {
            var id = matchValue.Value;
            var idRef = Vallavan.Syntax.Reference.NewIdReference(id);
            // Each listed case returns a reference of the same kind it matched. ProfileExtension,
            // PermissionSetExtension and Entitlement are not listed, so they fall to the default
            // case.
            switch (this.ObjectKind)
            {
                case Vallavan.Syntax.ObjectType.Table:
                  return new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.Table, idRef);
                case Vallavan.Syntax.ObjectType.Page:
                  return new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.Page, idRef);
                case Vallavan.Syntax.ObjectType.Report:
                  return new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.Report, idRef);
                case Vallavan.Syntax.ObjectType.Codeunit:
                  return new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.Codeunit, idRef);
                case Vallavan.Syntax.ObjectType.Query:
                  return new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.Query, idRef);
                case Vallavan.Syntax.ObjectType.XmlPort:
                  return new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.XmlPort, idRef);
                case Vallavan.Syntax.ObjectType.PageExtension:
                  return new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.PageExtension, idRef);
                case Vallavan.Syntax.ObjectType.ReportExtension:
                  return new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.ReportExtension, idRef);
                case Vallavan.Syntax.ObjectType.TableExtension:
                  return new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.TableExtension, idRef);
                case Vallavan.Syntax.ObjectType.Enum:
                  return new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.Enum, idRef);
                case Vallavan.Syntax.ObjectType.Profile:
                  return new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.Profile, idRef);
                case Vallavan.Syntax.ObjectType.ControlAddIn:
                  return new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.ControlAddIn, idRef);
                case Vallavan.Syntax.ObjectType.EnumExtension:
                  return new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.EnumExtension, idRef);
                case Vallavan.Syntax.ObjectType.PageCustomization:
                  return new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.PageCustomization, idRef);
                case Vallavan.Syntax.ObjectType.DotNet:
                  return new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.DotNet, idRef);
                case Vallavan.Syntax.ObjectType.Interface:
                  return new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.Interface, idRef);
                case Vallavan.Syntax.ObjectType.PermissionSet:
                  return new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.PermissionSet, idRef);
                // Any kind not listed above, including the three extension-like kinds that
                // NameReference accepts, ends here with a MatchFailureException.
                default:
                  throw new MatchFailureException("C:\\workspace\\repos\\vallavan-prism\\PrismForAL\\src\\Index\\ObjectDescriptor.fs", 33, 18);
            }
        }
        else
        {
            // Unlike Reference, this does not fall back to the name.
            throw new Exception("Expected Some id, but found None");
        }
    }
}

/// <summary>
/// Builds an object reference by name, with the descriptor's kind and a single-identifier qualified
/// name stripped of surrounding double quotes. It expects Name to be present and reads its Value
/// without checking IsSome first.
/// </summary>
public Vallavan.Syntax.ObjectReference NameReference
{
  get
  {
        // The kind is kept in a local so the shared branch for the last three kinds can pass it
        // straight through.
        var kind = this.ObjectKind;
        switch (kind)
        {
            // Each of the first seventeen cases repeats the same steps: read the name, trim the
            // quotes, wrap it in a one-part qualified name and a name reference, then tag it with
            // the matched kind.
            case Vallavan.Syntax.ObjectType.Table:
              {
                  // The local is called tableName in every branch, but it holds the object's name
                  // whatever its kind.
                  var tableName = this.NameValue.Value;
                  // Trimming works as in Reference, so "\"Customer\"" and "Customer" both give the
                  // identifier Customer.
                  var id = new Vallavan.Syntax.Identifier(tableName.Trim(new char[] { '"' }), new Vallavan.Syntax.Position(0, 0, 0, 0));
                  var qualName = new Vallavan.Syntax.QualifiedName(System.Collections.Immutable.ImmutableArray.Create<Vallavan.Syntax.Identifier>(id));
                  var name = Vallavan.Syntax.Reference.NewNameReference(qualName);
                  return new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.Table, name);
              }
            case Vallavan.Syntax.ObjectType.Page:
              {
                  var tableName = this.NameValue.Value;
                  var id = new Vallavan.Syntax.Identifier(tableName.Trim(new char[] { '"' }), new Vallavan.Syntax.Position(0, 0, 0, 0));
                  var qualName = new Vallavan.Syntax.QualifiedName(System.Collections.Immutable.ImmutableArray.Create<Vallavan.Syntax.Identifier>(id));
                  var name = Vallavan.Syntax.Reference.NewNameReference(qualName);
                  return new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.Page, name);
              }
            case Vallavan.Syntax.ObjectType.Report:
              {
                  var tableName = this.NameValue.Value;
                  var id = new Vallavan.Syntax.Identifier(tableName.Trim(new char[] { '"' }), new Vallavan.Syntax.Position(0, 0, 0, 0));
                  var qualName = new Vallavan.Syntax.QualifiedName(System.Collections.Immutable.ImmutableArray.Create<Vallavan.Syntax.Identifier>(id));
                  var name = Vallavan.Syntax.Reference.NewNameReference(qualName);
                  return new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.Report, name);
              }
            case Vallavan.Syntax.ObjectType.Codeunit:
              {
                  var tableName = this.NameValue.Value;
                  var id = new Vallavan.Syntax.Identifier(tableName.Trim(new char[] { '"' }), new Vallavan.Syntax.Position(0, 0, 0, 0));
                  var qualName = new Vallavan.Syntax.QualifiedName(System.Collections.Immutable.ImmutableArray.Create<Vallavan.Syntax.Identifier>(id));
                  var name = Vallavan.Syntax.Reference.NewNameReference(qualName);
                  return new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.Codeunit, name);
              }
            case Vallavan.Syntax.ObjectType.Query:
              {
                  var tableName = this.NameValue.Value;
                  var id = new Vallavan.Syntax.Identifier(tableName.Trim(new char[] { '"' }), new Vallavan.Syntax.Position(0, 0, 0, 0));
                  var qualName = new Vallavan.Syntax.QualifiedName(System.Collections.Immutable.ImmutableArray.Create<Vallavan.Syntax.Identifier>(id));
                  var name = Vallavan.Syntax.Reference.NewNameReference(qualName);
                  return new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.Query, name);
              }
            case Vallavan.Syntax.ObjectType.XmlPort:
              {
                  var tableName = this.NameValue.Value;
                  var id = new Vallavan.Syntax.Identifier(tableName.Trim(new char[] { '"' }), new Vallavan.Syntax.Position(0, 0, 0, 0));
                  var qualName = new Vallavan.Syntax.QualifiedName(System.Collections.Immutable.ImmutableArray.Create<Vallavan.Syntax.Identifier>(id));
                  var name = Vallavan.Syntax.Reference.NewNameReference(qualName);
                  return new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.XmlPort, name);
              }
            case Vallavan.Syntax.ObjectType.PageExtension:
              {
                  var tableName = this.NameValue.Value;
                  var id = new Vallavan.Syntax.Identifier(tableName.Trim(new char[] { '"' }), new Vallavan.Syntax.Position(0, 0, 0, 0));
                  var qualName = new Vallavan.Syntax.QualifiedName(System.Collections.Immutable.ImmutableArray.Create<Vallavan.Syntax.Identifier>(id));
                  var name = Vallavan.Syntax.Reference.NewNameReference(qualName);
                  return new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.PageExtension, name);
              }
            case Vallavan.Syntax.ObjectType.ReportExtension:
              {
                  var tableName = this.NameValue.Value;
                  var id = new Vallavan.Syntax.Identifier(tableName.Trim(new char[] { '"' }), new Vallavan.Syntax.Position(0, 0, 0, 0));
                  var qualName = new Vallavan.Syntax.QualifiedName(System.Collections.Immutable.ImmutableArray.Create<Vallavan.Syntax.Identifier>(id));
                  var name = Vallavan.Syntax.Reference.NewNameReference(qualName);
                  return new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.ReportExtension, name);
              }
            case Vallavan.Syntax.ObjectType.TableExtension:
              {
                  var tableName = this.NameValue.Value;
                  var id = new Vallavan.Syntax.Identifier(tableName.Trim(new char[] { '"' }), new Vallavan.Syntax.Position(0, 0, 0, 0));
                  var qualName = new Vallavan.Syntax.QualifiedName(System.Collections.Immutable.ImmutableArray.Create<Vallavan.Syntax.Identifier>(id));
                  var name = Vallavan.Syntax.Reference.NewNameReference(qualName);
                  return new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.TableExtension, name);
              }
            case Vallavan.Syntax.ObjectType.Enum:
              {
                  var tableName = this.NameValue.Value;
                  var id = new Vallavan.Syntax.Identifier(tableName.Trim(new char[] { '"' }), new Vallavan.Syntax.Position(0, 0, 0, 0));
                  var qualName = new Vallavan.Syntax.QualifiedName(System.Collections.Immutable.ImmutableArray.Create<Vallavan.Syntax.Identifier>(id));
                  var name = Vallavan.Syntax.Reference.NewNameReference(qualName);
                  return new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.Enum, name);
              }
            case Vallavan.Syntax.ObjectType.Profile:
              {
                  var tableName = this.NameValue.Value;
                  var id = new Vallavan.Syntax.Identifier(tableName.Trim(new char[] { '"' }), new Vallavan.Syntax.Position(0, 0, 0, 0));
                  var qualName = new Vallavan.Syntax.QualifiedName(System.Collections.Immutable.ImmutableArray.Create<Vallavan.Syntax.Identifier>(id));
                  var name = Vallavan.Syntax.Reference.NewNameReference(qualName);
                  return new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.Profile, name);
              }
            case Vallavan.Syntax.ObjectType.ControlAddIn:
              {
                  var tableName = this.NameValue.Value;
                  var id = new Vallavan.Syntax.Identifier(tableName.Trim(new char[] { '"' }), new Vallavan.Syntax.Position(0, 0, 0, 0));
                  var qualName = new Vallavan.Syntax.QualifiedName(System.Collections.Immutable.ImmutableArray.Create<Vallavan.Syntax.Identifier>(id));
                  var name = Vallavan.Syntax.Reference.NewNameReference(qualName);
                  return new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.ControlAddIn, name);
              }
            case Vallavan.Syntax.ObjectType.EnumExtension:
              {
                  var tableName = this.NameValue.Value;
                  var id = new Vallavan.Syntax.Identifier(tableName.Trim(new char[] { '"' }), new Vallavan.Syntax.Position(0, 0, 0, 0));
                  var qualName = new Vallavan.Syntax.QualifiedName(System.Collections.Immutable.ImmutableArray.Create<Vallavan.Syntax.Identifier>(id));
                  var name = Vallavan.Syntax.Reference.NewNameReference(qualName);
                  return new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.EnumExtension, name);
              }
            case Vallavan.Syntax.ObjectType.PageCustomization:
              {
                  var tableName = this.NameValue.Value;
                  var id = new Vallavan.Syntax.Identifier(tableName.Trim(new char[] { '"' }), new Vallavan.Syntax.Position(0, 0, 0, 0));
                  var qualName = new Vallavan.Syntax.QualifiedName(System.Collections.Immutable.ImmutableArray.Create<Vallavan.Syntax.Identifier>(id));
                  var name = Vallavan.Syntax.Reference.NewNameReference(qualName);
                  return new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.PageCustomization, name);
              }
            case Vallavan.Syntax.ObjectType.DotNet:
              {
                  var tableName = this.NameValue.Value;
                  var id = new Vallavan.Syntax.Identifier(tableName.Trim(new char[] { '"' }), new Vallavan.Syntax.Position(0, 0, 0, 0));
                  var qualName = new Vallavan.Syntax.QualifiedName(System.Collections.Immutable.ImmutableArray.Create<Vallavan.Syntax.Identifier>(id));
                  var name = Vallavan.Syntax.Reference.NewNameReference(qualName);
                  return new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.DotNet, name);
              }
            case Vallavan.Syntax.ObjectType.Interface:
              {
                  var tableName = this.NameValue.Value;
                  var id = new Vallavan.Syntax.Identifier(tableName.Trim(new char[] { '"' }), new Vallavan.Syntax.Position(0, 0, 0, 0));
                  var qualName = new Vallavan.Syntax.QualifiedName(System.Collections.Immutable.ImmutableArray.Create<Vallavan.Syntax.Identifier>(id));
                  var name = Vallavan.Syntax.Reference.NewNameReference(qualName);
                  return new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.Interface, name);
              }
            case Vallavan.Syntax.ObjectType.PermissionSet:
              {
                  var tableName = this.NameValue.Value;
                  var id = new Vallavan.Syntax.Identifier(tableName.Trim(new char[] { '"' }), new Vallavan.Syntax.Position(0, 0, 0, 0));
                  var qualName = new Vallavan.Syntax.QualifiedName(System.Collections.Immutable.ImmutableArray.Create<Vallavan.Syntax.Identifier>(id));
                  var name = Vallavan.Syntax.Reference.NewNameReference(qualName);
                  return new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.PermissionSet, name);
              }
            // These three kinds share one branch and reuse kind directly. They are supported here
            // but not in IdReference.
            case Vallavan.Syntax.ObjectType.ProfileExtension:
            case Vallavan.Syntax.ObjectType.PermissionSetExtension:
            case Vallavan.Syntax.ObjectType.Entitlement:
              {
                  // Same trimming and zero position as the other branches, so the result differs
                  // only in the kind passed in.
                  var id = new Vallavan.Syntax.Identifier(this.NameValue.Value.Trim(new char[] { '"' }), new Vallavan.Syntax.Position(0, 0, 0, 0));
                  return new Vallavan.Syntax.ObjectReference(kind, Vallavan.Syntax.Reference.NewNameReference(new Vallavan.Syntax.QualifiedName(System.Collections.Immutable.ImmutableArray.Create(id))));
              }
            // Any kind value outside the twenty cases above throws MatchFailureException.
            default:
              {
                  throw new MatchFailureException("C:\\workspace\\repos\\vallavan-prism\\PrismForAL\\src\\Index\\ObjectDescriptor.fs", 58, 14);
              }
        }
    }
}

/// <summary>
/// Pairs the module Guid with the name-based reference, so it has the same requirements as
/// NameReference: Name must be present and the kind must be supported. It never uses the id.
/// </summary>
public Vallavan.Workspace.QualifiedObjectReference QualifiedObjectReference
{
  get => new Vallavan.Workspace.QualifiedObjectReference(this.ModuleGuid, this.NameReference);
}

/// <summary>
/// Produces display text of the form type name, a space, then the formatted reference. When the raw
/// name is not blank, it appends the raw name in double quotes.
/// </summary>
public string Format
{
  get
  {
        // This reads NameValue.Value directly, so Name has to be present here too. A name that is
        // empty or only whitespace takes the shorter form.
        if (string.IsNullOrWhiteSpace(this.NameValue.Value))
        {
            // The blank case still goes through NameReference, so the reference is built from the
            // whitespace string after quote trimming.
            var nameReference = this.NameReference;
            return $"{Vallavan.Syntax.ObjectReferenceExtensions.TypeName(ref nameReference)} {Vallavan.Syntax.ReferenceExtensions.Format(nameReference.Reference)}";
        }
        else
        {
            var nameReference = this.NameReference;
            // The quoted suffix is the raw NameValue, not the trimmed identifier. For a stored
            // name "\"Customer\"" the reference part shows the trimmed name, while the suffix
            // keeps the original quotes inside the added ones.
            return $"{Vallavan.Syntax.ObjectReferenceExtensions.TypeName(ref nameReference)} {Vallavan.Syntax.ReferenceExtensions.Format(nameReference.Reference)} \"{this.NameValue.Value}\"";
        }
    }
}

/// <summary>
/// Compares the same five fields in the same order as Equals(ObjectDescriptor, IEqualityComparer).
/// It uses FSharp.Core's default generic equality instead of a supplied comparer, which keeps it
/// consistent with the parameterless GetHashCode.
/// </summary>
public bool Equals(ObjectDescriptor obj) => this == null ? ((object)obj == null) : (((object)obj != null) && this.SymbolNumber == obj.SymbolNumber && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<System.Guid>(this.ModuleGuid, obj.ModuleGuid) && this.ObjectKind == obj.ObjectKind && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<string>>(this.NameValue, obj.NameValue) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<int>>(this.IdValue, obj.IdValue));

/// <summary>
/// Sealed together with GetHashCode, so no subclass can break the pairing between them. Null and
/// non-descriptor arguments give false.
/// </summary>
public sealed override bool Equals(object obj) => (obj is ObjectDescriptor other) && Equals(other);
}
