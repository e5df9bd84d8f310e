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
  /// Immutable record of an object inside a code module. The module, kind, optional name and
  /// optional number together form its identity for equality, hashing and ordering. Either a name
  /// or a number is expected, because the reference forms throw when the one they need is absent.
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
    /// Renders the whole record with the F# "%+A" structured format, so every field and its name
    /// show in the text.
    /// </summary>
    public override string ToString() => Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ObjectDescriptor, string>>(
      new PrintfFormat<FSharpFunc<ObjectDescriptor, string>, Unit, string, string, ObjectDescriptor>("%+A")
    ).Invoke(this);

    public int CompareTo(ObjectDescriptor obj)
    {
      // Ordering is delegated to a shared comparer that gets no IComparer, so the default
      // comparison is used. A null receiver sorts before any non-null descriptor.
      return this is null
        ? obj is null ? 0 : -1
        : PackageCacheHelpers.bnv.cyp(this, obj, null);
    }
    /// <summary>
    /// Throws InvalidCastException when obj is not an ObjectDescriptor. A null obj is passed on as
    /// a null descriptor.
    /// </summary>
    public int CompareTo(object obj) => ((IComparable<ObjectDescriptor>)this).CompareTo((ObjectDescriptor)obj);
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
      // The cast runs before the null check, so a foreign type throws here rather than comparing
      // as unequal.
      var obj2 = (ObjectDescriptor)obj;
      return this is null
        ? (ObjectDescriptor)obj is null ? 0 : -1
        : PackageCacheHelpers.bnv.cyq(comp, this, obj, obj2, null);
    }
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
      if (this is null) return 0;
      int hash = 0;
      // Fields are folded in reverse declaration order, id first and module last. Each step adds
      // the golden-ratio constant -1640531527 (0x9E3779B9) plus the running hash shifted left 6
      // and right 2. Starting from 0, the first step gives -1640531527 + hash(id). Reordering
      // these steps changes every stored hash.
      hash = -1640531527 + (id.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (name.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
      // The kind contributes its raw enum value, so renumbering ObjectType changes hashes.
      hash = -1640531527 + ((int)objectType + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Guid>(comp, moduleId) + ((hash << 6) + (hash >> 2)));
      return hash;
    }
    /// <summary>
    /// Uses the generic equality comparer so the hash agrees with Equals(object), which compares
    /// the same four fields.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
      // All four fields must match. Name and id are compared as optional values, so None only
      // equals None.
      if (this is null) return obj is null;
      if (obj is ObjectDescriptor objDescriptor
        && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Guid>(comp, moduleId, objDescriptor.moduleId)
        && objectType == objDescriptor.objectType
        && name.Equals(objDescriptor.name, comp)
        && id.Equals(objDescriptor.id, comp)
      ) return true;
      return false;
    }

    /// <summary>
    /// Name takes precedence over id. A descriptor holding both always yields a name reference. One
    /// holding neither throws.
    /// </summary>
    public Reference Reference
    {
      get
      {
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
        throw new Exception("Expected id or name");

      }
    }

    /// <summary>
    /// Builds a typed reference from the number alone and ignores any name. It throws when id is
    /// None, and it throws MatchFailureException for a kind outside the listed cases.
    /// </summary>
    public ObjectReference IdReference
    {
      get
      {
        switch (this.id)
        {
          case var id when id.IsSome:
            // Every listed kind maps to itself. New ObjectType members must be added here, or they
            // reach the default branch and throw.
            var reference = Reference.NewIdReference(id.Value);
            switch (objectType)
            {
              case ObjectType.TokenObject:
                return new ObjectReference(ObjectType.TokenObject, reference);
              case ObjectType.Null:
                return new ObjectReference(ObjectType.Null, reference);
              case ObjectType.Type:
                return new ObjectReference(ObjectType.Type, reference);
              case ObjectType.Routine:
                return new ObjectReference(ObjectType.Routine, reference);
              case ObjectType.Parameter:
                return new ObjectReference(ObjectType.Parameter, reference);
              case ObjectType.Variable:
                return new ObjectReference(ObjectType.Variable, reference);
              case ObjectType.Label:
                return new ObjectReference(ObjectType.Label, reference);
              case ObjectType.Literal:
                return new ObjectReference(ObjectType.Literal, reference);
              case ObjectType.Scope:
                return new ObjectReference(ObjectType.Scope, reference);
              case ObjectType.Event:
                return new ObjectReference(ObjectType.Event, reference);
              case ObjectType.ControlField:
                return new ObjectReference(ObjectType.ControlField, reference);
              case ObjectType.WildCard:
                return new ObjectReference(ObjectType.WildCard, reference);
              case ObjectType.Temporary:
                return new ObjectReference(ObjectType.Temporary, reference);
              case ObjectType.Filter:
                return new ObjectReference(ObjectType.Filter, reference);
              case ObjectType.Action:
                return new ObjectReference(ObjectType.Action, reference);
              case ObjectType.Prelude:
                return new ObjectReference(ObjectType.Prelude, reference);
              case ObjectType.PreParameter:
                return new ObjectReference(ObjectType.PreParameter, reference);
              case ObjectType.PreVariable:
                return new ObjectReference(ObjectType.PreVariable, reference);
              case ObjectType.PreLabel:
                return new ObjectReference(ObjectType.PreLabel, reference);
              default:
                throw new Microsoft.FSharp.Core.MatchFailureException("C:\\workspace\\repos\\ixdario\\PrismForAL\\src\\Storage\\Modules.fs",
                  334,
                  18
                );
            }
        }
        throw new Exception("Expected Some id, but found None");
      }
    }

    /// <summary>
    /// Reads name.Value without checking it first, so a descriptor with no name fails here instead
    /// of producing a reference. Kinds that are not listed throw MatchFailureException.
    /// </summary>
    public ObjectReference NameReference
    {
      get
      {
        switch (objectType)
        {
          case ObjectType.TokenObject:
            return new ObjectReference(ObjectType.TokenObject, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.Null:
            return new ObjectReference(ObjectType.Null, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.Type:
            return new ObjectReference(ObjectType.Type, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.Routine:
            return new ObjectReference(ObjectType.Routine, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.Parameter:
            return new ObjectReference(ObjectType.Parameter, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.Variable:
            return new ObjectReference(ObjectType.Variable, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.Label:
            return new ObjectReference(ObjectType.Label, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.Literal:
            return new ObjectReference(ObjectType.Literal, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.Scope:
            return new ObjectReference(ObjectType.Scope, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.Event:
            return new ObjectReference(ObjectType.Event, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.ControlField:
            return new ObjectReference(ObjectType.ControlField, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.WildCard:
            return new ObjectReference(ObjectType.WildCard, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.Temporary:
            return new ObjectReference(ObjectType.Temporary, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.Filter:
            return new ObjectReference(ObjectType.Filter, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.Action:
            return new ObjectReference(ObjectType.Action, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.Prelude:
            return new ObjectReference(ObjectType.Prelude, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.PreParameter:
            return new ObjectReference(ObjectType.PreParameter, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.PreVariable:
            return new ObjectReference(ObjectType.PreVariable, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
          case ObjectType.PreLabel:
            return new ObjectReference(ObjectType.PreLabel, Vallavan.Syntax.Reference.NewNameReference(this.name.Value));
        }
        throw new Microsoft.FSharp.Core.MatchFailureException("C:\\workspace\\repos\\ixdario\\PrismForAL\\src\\Storage\\Modules.fs",
          358,
          14
        );
      }
    }

    /// <summary>
    /// Text form is the formatted name reference followed by the quoted name.
    /// </summary>
    public string Format
    {
      get
      {
        var _this = this;
        switch (this.name)
        {
          // Matches when the name is absent or not blank. An absent name still reaches
          // NameReference, which reads name.Value. Only a present but blank name takes the plain
          // branch below.
          case var _ when !this.name.IsSome || !string.IsNullOrWhiteSpace(this.name.Value):
            return $"{_this.NameReference.Format()} \"{name.Value}\"";
        }
        return _this.NameReference.Format();
      }
    }

    /// <summary>
    /// Strongly typed equality over the same four fields that Equals(object, IEqualityComparer) and
    /// GetHashCode use. Both must change together to keep equal descriptors hashing alike.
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
    /// Any non-descriptor becomes null, and null is unequal to any non-null instance.
    /// </summary>
    public sealed override bool Equals(object obj) => Equals(obj as ObjectDescriptor);
  }
}
