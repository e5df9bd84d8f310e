/*
 * Immutable record that names a workspace object by module id, object type, optional name and
 * optional id, with F#-style structural equality, hashing and ordering. Ordering is delegated to
 * ObjectDescriptorOrdering, which compares module, then type, then name, then id. Reference
 * prefers the name and falls back to the id, while IdReference needs an id and NameReference uses
 * the name. Format builds on NameReference. Equals and GetHashCode both cover all four fields, so
 * equal descriptors hash alike.
 */
#nullable enable
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Syntax;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading.Channels;

namespace Vallavan.Workspace
{
  /// <summary>
  /// F# record shape: the CompilationMapping indices on the properties give the record's field
  /// order 0 to 3.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class ObjectDescriptor
    : IEquatable<ObjectDescriptor>
    , IComparable<ObjectDescriptor>
    , IComparable
    , System.Collections.IStructuralEquatable
    , System.Collections.IStructuralComparable
  {
    /// <summary>
    /// Fields are hidden in the debugger; the public properties show the same values.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Guid moduleId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ObjectType objectType;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<string> name;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<int> id;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Guid ModuleId => this.moduleId;
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public ObjectType Type => this.objectType;
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpValueOption<string> Name => this.name;
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpValueOption<int> Id => this.id;

    /// <summary>
    /// DynamicDependency keeps all fields and properties of this type when trimming, so reflection
    /// over the record still finds them.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(
      System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
        | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
        | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties
        | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
      typeof(ObjectDescriptor)
    )]
    public ObjectDescriptor(Guid moduleId, ObjectType type, FSharpValueOption<string> name, FSharpValueOption<int> id)
    {
      this.moduleId = moduleId;
      this.objectType = type;
      this.name = name;
      this.id = id;
    }

    /// <summary>
    /// Renders every field with its name.
    /// </summary>
    public override string ToString() =>
      $"{{ ModuleId = {moduleId}; Type = {objectType}; Name = {(name.IsSome ? name.Value : "None")}; Id = {(id.IsSome ? id.Value.ToString() : "None")} }}";

    /// <summary>
    /// For a non-null receiver the result comes from ObjectDescriptorOrdering, which returns 1 when
    /// obj is null.
    /// </summary>
    public int CompareTo(ObjectDescriptor obj)
    {
      return this is null
        ? obj is null ? 0 : -1
        : PackageCacheHelpers.ObjectDescriptorOrdering.Compare(this, obj, null);
    }
    /// <summary>
    /// A non-descriptor argument makes the cast throw InvalidCastException, while null passes
    /// through and compares as less than this.
    /// </summary>
    public int CompareTo(object obj) => ((IComparable<ObjectDescriptor>)this).CompareTo((ObjectDescriptor)obj);
    /// <summary>
    /// The given comparer is used only for the names; module, type and id use their own
    /// comparisons.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
      var obj2 = (ObjectDescriptor)obj;
      return this is null
        ? (ObjectDescriptor)obj is null ? 0 : -1
        : PackageCacheHelpers.ObjectDescriptorOrdering.CompareWithComparer(comp, this, obj, obj2, null);
    }
    /// <summary>
    /// Folds id, name, type and module in that order; each step adds the field's hash to the
    /// previous value shifted left by 6 and right by 2, plus a fixed constant. The type enters as
    /// its integer value.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
      if (this is null) return 0;
      int hash = 0;
      hash = -1640531527 + (id.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (name.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((int)objectType + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Guid>(comp, moduleId) + ((hash << 6) + (hash >> 2)));
      return hash;
    }
    /// <summary>
    /// Uses F# generic equality hashing, matching the comparer-free equality path.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    /// <summary>
    /// True only for another ObjectDescriptor whose four fields all match, with the module compared
    /// through comp.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
      if (this is null) return obj is null;
      if (obj is ObjectDescriptor objDescriptor
        && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Guid>(comp, moduleId, objDescriptor.moduleId)
        && objectType == objDescriptor.objectType
        && name.Equals(objDescriptor.name, comp)
        && id.Equals(objDescriptor.id, comp)
      ) return true;
      return false;
    }

    public Reference Reference
    {
      get
      {
        // The name wins when both are present, so a descriptor with name "Customer" and id 18
        // yields a name reference.
        switch (this.name)
        {
          case var _ when this.name.IsSome:
            return Vallavan.Syntax.Reference.NewNameReference(this.name.Value);
        }
        switch (this.id)
        {
          case var id when id.IsSome:
            return Vallavan.Syntax.Reference.NewIdReference(id.Value);
        }
        // Reached only when both name and id are None.
        throw new Exception("Expected id or name");

      }
    }

    /// <summary>
    /// Keeps the object type and references it by id; an ObjectType value outside the listed cases
    /// throws MatchFailureException.
    /// </summary>
    public ObjectReference IdReference
    {
      get
      {
        switch (this.id)
        {
          case var id when id.IsSome:
            var reference = Reference.NewIdReference(id.Value);
            switch (objectType)
            {
              case ObjectType.Table:
                return new ObjectReference(ObjectType.Table, reference);
              case ObjectType.TableExtension:
                return new ObjectReference(ObjectType.TableExtension, reference);
              case ObjectType.Page:
                return new ObjectReference(ObjectType.Page, reference);
              case ObjectType.PageExtension:
                return new ObjectReference(ObjectType.PageExtension, reference);
              case ObjectType.Report:
                return new ObjectReference(ObjectType.Report, reference);
              case ObjectType.ReportExtension:
                return new ObjectReference(ObjectType.ReportExtension, reference);
              case ObjectType.Codeunit:
                return new ObjectReference(ObjectType.Codeunit, reference);
              case ObjectType.XmlPort:
                return new ObjectReference(ObjectType.XmlPort, reference);
              case ObjectType.Query:
                return new ObjectReference(ObjectType.Query, reference);
              case ObjectType.ControlAddIn:
                return new ObjectReference(ObjectType.ControlAddIn, reference);
              case ObjectType.Enum:
                return new ObjectReference(ObjectType.Enum, reference);
              case ObjectType.EnumExtension:
                return new ObjectReference(ObjectType.EnumExtension, reference);
              case ObjectType.PageCustomization:
                return new ObjectReference(ObjectType.PageCustomization, reference);
              case ObjectType.Profile:
                return new ObjectReference(ObjectType.Profile, reference);
              case ObjectType.ProfileExtension:
                return new ObjectReference(ObjectType.ProfileExtension, reference);
              case ObjectType.DotNet:
                return new ObjectReference(ObjectType.DotNet, reference);
              case ObjectType.Interface:
                return new ObjectReference(ObjectType.Interface, reference);
              case ObjectType.PermissionSet:
                return new ObjectReference(ObjectType.PermissionSet, reference);
              case ObjectType.PermissionSetExtension:
                return new ObjectReference(ObjectType.PermissionSetExtension, reference);
              default:
                throw new Microsoft.FSharp.Core.MatchFailureException("C:\\workspace\\repos\\ixdario\\PrismForAL\\src\\Storage\\Modules.fs",
                  334,
                  18
                );
            }
        }
        // Reached when id is None, even if a name is present.
        throw new Exception("Expected Some id, but found None");
      }
    }

    /// <summary>
    /// Same type mapping as IdReference, but the reference is built from name.Value.
    /// </summary>
    public ObjectReference NameReference
    {
      get
      {
        switch (objectType)
        {
          case ObjectType.Table:
            return new ObjectReference(ObjectType.Table, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.TableExtension:
            return new ObjectReference(ObjectType.TableExtension, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.Page:
            return new ObjectReference(ObjectType.Page, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.PageExtension:
            return new ObjectReference(ObjectType.PageExtension, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.Report:
            return new ObjectReference(ObjectType.Report, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.ReportExtension:
            return new ObjectReference(ObjectType.ReportExtension, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.Codeunit:
            return new ObjectReference(ObjectType.Codeunit, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.XmlPort:
            return new ObjectReference(ObjectType.XmlPort, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.Query:
            return new ObjectReference(ObjectType.Query, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.ControlAddIn:
            return new ObjectReference(ObjectType.ControlAddIn, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.Enum:
            return new ObjectReference(ObjectType.Enum, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.EnumExtension:
            return new ObjectReference(ObjectType.EnumExtension, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.PageCustomization:
            return new ObjectReference(ObjectType.PageCustomization, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.Profile:
            return new ObjectReference(ObjectType.Profile, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.ProfileExtension:
            return new ObjectReference(ObjectType.ProfileExtension, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.DotNet:
            return new ObjectReference(ObjectType.DotNet, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.Interface:
            return new ObjectReference(ObjectType.Interface, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.PermissionSet:
            return new ObjectReference(ObjectType.PermissionSet, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.PermissionSetExtension:
            return new ObjectReference(ObjectType.PermissionSetExtension, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
        }
        throw new Microsoft.FSharp.Core.MatchFailureException("C:\\workspace\\repos\\ixdario\\PrismForAL\\src\\Storage\\Modules.fs",
          358,
          14
        );
      }
    }

    public string Format
    {
      get
      {
        var _this = this;
        switch (this.name)
        {
          // With name Some "Customer", the result is NameReference.Format followed by a space and
          // "Customer" in double quotes; a name that is only whitespace makes the result
          // NameReference.Format alone.
          case var _ when !this.name.IsSome || !string.IsNullOrWhiteSpace(this.name.Value):
            return $"{_this.NameReference.Format} \"{name.Value}\"";
        }
        return _this.NameReference.Format;
      }
    }

    /// <summary>
    /// Compares the same four fields as the comparer overload, using F# generic equality; a null
    /// argument gives false for a non-null receiver.
    /// </summary>
    public bool Equals(ObjectDescriptor obj)
    {
      return this is null
        ? obj is null
        : obj is ObjectDescriptor objDescriptor
          && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(moduleId, objDescriptor.moduleId)
          && objectType == objDescriptor.objectType
          && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(name, objDescriptor.name)
          && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(id, objDescriptor.id)
      ;
    }
    /// <summary>
    /// The as-cast turns objects of other types into null, so they compare unequal.
    /// </summary>
    public sealed override bool Equals(object obj) => Equals(obj as ObjectDescriptor);
  }
}

namespace PackageCacheHelpers
{
  using Vallavan.Workspace;

  /// <summary>Ordering of object descriptors: module, kind, name (None first), id (None first).</summary>
  internal static class ObjectDescriptorOrdering
  {
    /// <summary>
    /// Uses the F# generic comparer for names and passes obj both as object and as descriptor.
    /// </summary>
    internal static int Compare(ObjectDescriptor @this, ObjectDescriptor obj, Unit _) =>
      CompareWithComparer(LanguagePrimitives.GenericComparer, @this, obj, obj, null);

    internal static int CompareWithComparer(System.Collections.IComparer comp, ObjectDescriptor @this, object obj, ObjectDescriptor obj2, Unit _)
    {
      // A null descriptor sorts before any non-null one.
      if (obj2 is null) return 1;
      // Module ids are compared first, using Guid ordering.
      var c = @this.ModuleId.CompareTo(obj2.ModuleId);
      if (c != 0) return c;
      // Types are ordered by their numeric enum value, not by name.
      c = ((byte)@this.Type).CompareTo((byte)obj2.Type);
      if (c != 0) return c;
      // With two names, comp decides; Some sorts after None, so "Item" ranks above a nameless
      // descriptor of the same module and type.
      c = @this.Name.IsSome
        ? (obj2.Name.IsSome ? comp.Compare(@this.Name.Value, obj2.Name.Value) : 1)
        : (obj2.Name.IsSome ? -1 : 0);
      if (c != 0) return c;
      // Ids are compared last as integers: Some 5 before Some 10, and None before any Some.
      return @this.Id.IsSome
        ? (obj2.Id.IsSome ? @this.Id.Value.CompareTo(obj2.Id.Value) : 1)
        : (obj2.Id.IsSome ? -1 : 0);
    }
  }
}
